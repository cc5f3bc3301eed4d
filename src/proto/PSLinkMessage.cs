// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSLinkMessage : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 51;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Same layout as PCLinkMessage: LinkId at key 1, MsgId as unsigned 32 bits at key 2,
			// and the MsgData bytes at key 3.
			stream.WriteInt64(1,LinkId);
			stream.WriteUInt32(2,MsgId);
			stream.WriteArray(3,MsgData);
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
				case 1: LinkId = stream.ReadInt64(tag); break;
				case 2: MsgId = stream.ReadUInt32(tag); break;
				// ReadArray is given the tag and the current MsgData, and its return value becomes
				// the new MsgData.
				case 3: MsgData = stream.ReadArray(tag,MsgData); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSLinkMessage=>{");
			sb.Append("LinkId:" + LinkId + ";");
			sb.Append("MsgId:" + MsgId + ";");
			// The byte array is rendered with VarData.StringFromList.
			sb.Append("MsgData:" + VarData.StringFromList(MsgData)+ ";");
			sb.Append("}");
			return sb.ToString();
		}
		public long LinkId;
		public UInt32 MsgId;
		/// <summary>
		/// An empty array rather than null, so Marshal has something to write when no data was set.
		/// </summary>
		public byte[] MsgData = new Byte[0];
	}
}
