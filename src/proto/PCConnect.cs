// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCConnect : IVarData
	{
		/// <summary>
		/// Returned by GetId as this message's numeric id; ProtoInit.NetDataFactory builds a
		/// PCConnect when asked for ProtoId.PCConnect.
		/// </summary>
		internal static UInt32 _proto_id = 21;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		/// <summary>
		/// If the stream is null, a new one is created, so callers can pass null to start a
		/// message. ServerId goes under key 1 and ServerCode under key 2, the same keys
		/// UnmarshalItem switches on.
		/// </summary>
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			stream.WriteInt64(1,ServerId);
			stream.WriteString(2,ServerCode);
			return stream;
		}
		/// <summary>
		/// Set only while Unmarshal runs, because the UnmarshalItem callback reads values from it.
		/// </summary>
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
				case 1: ServerId = stream.ReadInt64(tag); break;
				case 2: ServerCode = stream.ReadString(tag); break;
				// A key this type does not know is read by its tag and its value dropped, so later
				// keys can still be read.
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PCConnect=>{");
			sb.Append("ServerId:" + ServerId + ";");
			sb.Append("ServerCode:" + ServerCode + ";");
			sb.Append("}");
			return sb.ToString();
		}
		public long ServerId;
		public string ServerCode = "";
	}
}
