// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSLinkIn : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 25;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// LinkId goes out as a 64-bit value under key 1 and LinkIp as a string under key 2.
			stream.WriteInt64(1,LinkId);
			stream.WriteString(2,LinkIp);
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
				// LinkIp is read back from key 2 as a string, the same way Marshal wrote it.
				case 2: LinkIp = stream.ReadString(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSLinkIn=>{");
			sb.Append("LinkId:" + LinkId + ";");
			sb.Append("LinkIp:" + LinkIp + ";");
			sb.Append("}");
			return sb.ToString();
		}
		public long LinkId;
		/// <summary>
		/// Starts as an empty string, so a message without key 2 leaves LinkIp as "" rather than
		/// null.
		/// </summary>
		public string LinkIp = "";
	}
}
