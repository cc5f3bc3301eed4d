// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSServerIn : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 42;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Id is written as 64 bits under key 1 and Error as 32 bits under key 2.
			stream.WriteInt64(1,Id);
			stream.WriteInt32(2,Error);
			return stream;
		}
		private VarData stream;
		public void Unmarshal(VarData stream)
		{
			// Shares the stream with UnmarshalItem only while stream.Unmarshal runs, then sets it
			// back to null.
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
				case 2: Error = stream.ReadInt32(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSServerIn=>{");
			sb.Append("Id:" + Id + ";");
			sb.Append("Error:" + Error + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Both default to 0 when their keys are missing.
		/// </summary>
		public long Id;
		public int Error;
	}
}
