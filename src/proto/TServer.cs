// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class TServer : IVarData
	{
		/// <summary>
		/// Id that GetId reports. PSGetServer passes TServer._proto_id to the factory when it reads
		/// its TServer lists.
		/// </summary>
		internal static UInt32 _proto_id = 10;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Id as 64 bits under key 1, Name and Status as 32-bit ints under keys 2 and 3, and
			// Path and Code as strings under keys 4 and 5.
			stream.WriteInt64(1,Id);
			stream.WriteInt32(2,Name);
			stream.WriteInt32(3,Status);
			stream.WriteString(4,Path);
			stream.WriteString(5,Code);
			return stream;
		}
		private VarData stream;
		public void Unmarshal(VarData stream)
		{
			this.stream = stream;
			stream.Unmarshal(UnmarshalItem);
			this.stream = null;
		}
		public void UnmarshalItem(uint key, int tagval)
		{
			VarData.TAG tag = (VarData.TAG)tagval;
			switch (key)
			{
				case 1: Id = stream.ReadInt64(tag); break;
				// Name is an int and is read with ReadInt32, matching WriteInt32 in Marshal.
				case 2: Name = stream.ReadInt32(tag); break;
				case 3: Status = stream.ReadInt32(tag); break;
				case 4: Path = stream.ReadString(tag); break;
				case 5: Code = stream.ReadString(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			// Produces the text that PSGetServer's ToString embeds for Old and for each list
			// element.
			StringBuilder sb = new StringBuilder();
			sb.Append("TServer=>{");
			sb.Append("Id:" + Id + ";");
			sb.Append("Name:" + Name + ";");
			sb.Append("Status:" + Status + ";");
			sb.Append("Path:" + Path + ";");
			sb.Append("Code:" + Code + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Numbers default to 0 and strings to "", so an entry missing some keys still has values
		/// for Marshal and ToString.
		/// </summary>
		public long Id;
		public int Name;
		public int Status;
		public string Path = "";
		public string Code = "";
	}
}
