// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCGetServer : IVarData
	{
		/// <summary>
		/// Message id reported by GetId; it must stay distinct from the other message ids that
		/// NetDataFactory switches on.
		/// </summary>
		internal static UInt32 _proto_id = 11;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Page is sent under key 1, the key that case 1 in UnmarshalItem reads back.
			stream.WriteInt32(1,Page);
			return stream;
		}
		private VarData stream;
		public void Unmarshal(VarData stream)
		{
			// The stream field is shared with UnmarshalItem, so one Unmarshal on an object must
			// finish before another starts. The field is then reset to null.
			this.stream = stream;
			stream.Unmarshal(UnmarshalItem);
			this.stream = null;
		}
		public void UnmarshalItem(uint key, int tagval)
		{
			VarData.TAG tag = (VarData.TAG)tagval;
			switch (key)
			{
				case 1: Page = stream.ReadInt32(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PCGetServer=>{");
			sb.Append("Page:" + Page + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Stays 0 when the incoming data has no key 1.
		/// </summary>
		public int Page;
	}
}
