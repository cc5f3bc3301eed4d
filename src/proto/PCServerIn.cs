// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCServerIn : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 41;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Keys 1 to 4 carry Id, ServerType, Name and Status. Path and Code use 10 and 11, so
			// keys 5 to 9 are unused here. A new field needs a key that is not in use and a
			// matching case in UnmarshalItem.
			stream.WriteInt64(1,Id);
			stream.WriteInt32(2,ServerType);
			stream.WriteString(3,Name);
			stream.WriteInt32(4,Status);
			stream.WriteString(10,Path);
			stream.WriteString(11,Code);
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
				// Cases follow the key numbers from Marshal. An incoming key from 5 to 9 hits
				// default and is discarded.
				case 1: Id = stream.ReadInt64(tag); break;
				case 2: ServerType = stream.ReadInt32(tag); break;
				case 3: Name = stream.ReadString(tag); break;
				case 4: Status = stream.ReadInt32(tag); break;
				case 10: Path = stream.ReadString(tag); break;
				case 11: Code = stream.ReadString(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			// Prints the fields in key order, not in the order they are declared below.
			StringBuilder sb = new StringBuilder();
			sb.Append("PCServerIn=>{");
			sb.Append("Id:" + Id + ";");
			sb.Append("ServerType:" + ServerType + ";");
			sb.Append("Name:" + Name + ";");
			sb.Append("Status:" + Status + ";");
			sb.Append("Path:" + Path + ";");
			sb.Append("Code:" + Code + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Declared in a different order from their keys. Only the key numbers in Marshal and
		/// UnmarshalItem decide where each value goes.
		/// </summary>
		public long Id;
		public int ServerType;
		public int Status;
		public string Name = "";
		public string Path = "";
		public string Code = "";
	}
}
