// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCLinkMessage : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 50;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// LinkId goes under key 1, MsgId as an unsigned 32-bit value under key 2, and the raw
			// MsgData bytes as an array under key 3.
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
				// The current MsgData array is passed to ReadArray along with the tag, and
				// whatever ReadArray returns replaces it.
				case 3: MsgData = stream.ReadArray(tag,MsgData); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PCLinkMessage=>{");
			sb.Append("LinkId:" + LinkId + ";");
			sb.Append("MsgId:" + MsgId + ";");
			// Formats the bytes with VarData.StringFromList, not with default array formatting.
			sb.Append("MsgData:" + VarData.StringFromList(MsgData)+ ";");
			sb.Append("}");
			return sb.ToString();
		}
		public long LinkId;
		public UInt32 MsgId;
		/// <summary>
		/// Starts as an empty array, not null, so Marshal and ToString have a value before anything
		/// is read.
		/// </summary>
		public byte[] MsgData = new Byte[0];
	}
}
