// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSConnect : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 22;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// ServerId under key 1 and Error under key 2. UnmarshalItem reads them back with the
			// same keys and the same widths.
			stream.WriteInt64(1,ServerId);
			stream.WriteInt32(2,Error);
			return stream;
		}
		private VarData stream;
		public void Unmarshal(VarData stream)
		{
			// Stores the stream only for the duration of the callbacks from stream.Unmarshal.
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
				case 2: Error = stream.ReadInt32(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSConnect=>{");
			sb.Append("ServerId:" + ServerId + ";");
			sb.Append("Error:" + Error + ";");
			sb.Append("}");
			return sb.ToString();
		}
		public long ServerId;
		/// <summary>
		/// Stays 0 when the data carries no key 2.
		/// </summary>
		public int Error;
	}
}
