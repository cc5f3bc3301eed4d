// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCServerStatus : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 45;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Status is written under key 3, and key 2 is not used by this type.
			stream.WriteInt64(1,Id);
			stream.WriteInt32(3,Status);
			return stream;
		}
		private VarData stream;
		public void Unmarshal(VarData stream)
		{
			this.stream = stream;
			stream.Unmarshal(UnmarshalItem);
			this.stream = null;
		}
		/// <summary>
		/// A key 2 in the data has no case here, so it falls to default and is discarded like any
		/// other unknown key.
		/// </summary>
		public void UnmarshalItem(uint key, int tagval)
		{
			VarData.TAG tag = (VarData.TAG)tagval;
			switch (key)
			{
				case 1: Id = stream.ReadInt64(tag); break;
				case 3: Status = stream.ReadInt32(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PCServerStatus=>{");
			sb.Append("Id:" + Id + ";");
			sb.Append("Status:" + Status + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Both default to 0 when their keys are absent.
		/// </summary>
		public long Id;
		public int Status;
	}
}
