// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCServerDefault : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 40;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Id is written as a 64-bit value under key 1 and DefStatu as a 32-bit value under key
			// 2.
			stream.WriteInt64(1,Id);
			stream.WriteInt32(2,DefStatu);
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
				// Reads use the same widths as Marshal: 64 bits for Id and 32 bits for DefStatu.
				case 1: Id = stream.ReadInt64(tag); break;
				case 2: DefStatu = stream.ReadInt32(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PCServerDefault=>{");
			sb.Append("Id:" + Id + ";");
			sb.Append("DefStatu:" + DefStatu + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Both stay 0 if their keys are missing from the data.
		/// </summary>
		public long Id;
		public int DefStatu;
	}
}
