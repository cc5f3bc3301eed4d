// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCLinkBreak : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 60;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// LinkId is the only field and goes out under key 1.
			stream.WriteInt64(1,LinkId);
			return stream;
		}
		private VarData stream;
		public void Unmarshal(VarData stream)
		{
			// Keeps the stream where UnmarshalItem can reach it while stream.Unmarshal calls back
			// once per key, then clears it.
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
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PCLinkBreak=>{");
			sb.Append("LinkId:" + LinkId + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Stays 0 when no key 1 arrives.
		/// </summary>
		public long LinkId;
	}
}
