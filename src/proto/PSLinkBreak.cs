// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSLinkBreak : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 61;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// LinkId under key 1 as 64 bits and Error under key 2 as 32 bits.
			stream.WriteInt64(1,LinkId);
			stream.WriteInt32(2,Error);
			return stream;
		}
		private VarData stream;
		public void Unmarshal(VarData stream)
		{
			// Makes the stream reachable from UnmarshalItem during the per-key callbacks, then
			// drops the reference.
			this.stream = stream;
			stream.Unmarshal(UnmarshalItem);
			this.stream = null;
		}
		public void UnmarshalItem(uint key, int tagval)
		{
			VarData.TAG tag = (VarData.TAG)tagval;
			switch (key)
			{
				case 1: LinkId = stream.ReadInt64(tag); break;
				case 2: Error = stream.ReadInt32(tag); break;
				// A key outside 1 and 2 is read by its tag and ignored.
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSLinkBreak=>{");
			sb.Append("LinkId:" + LinkId + ";");
			sb.Append("Error:" + Error + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Both stay 0 if their keys are missing.
		/// </summary>
		public long LinkId;
		public int Error;
	}
}
