// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSLinkLogin : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 31;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// UserId comes first under key 1 as 64 bits, then User and Code as strings under keys
			// 2 and 3.
			stream.WriteInt64(1,UserId);
			stream.WriteString(2,User);
			stream.WriteString(3,Code);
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
			// The raw tag value is cast to VarData.TAG, and each read method takes that tag.
			VarData.TAG tag = (VarData.TAG)tagval;
			switch (key)
			{
				case 1: UserId = stream.ReadInt64(tag); break;
				case 2: User = stream.ReadString(tag); break;
				case 3: Code = stream.ReadString(tag); break;
				// Keys other than 1 to 3 are read by tag and thrown away.
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSLinkLogin=>{");
			sb.Append("UserId:" + UserId + ";");
			sb.Append("User:" + User + ";");
			sb.Append("Code:" + Code + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// UserId defaults to 0 and both strings to "" when their keys are absent.
		/// </summary>
		public long UserId;
		public string User = "";
		public string Code = "";
	}
}
