// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCGameHeart : IVarData
	{
		/// <summary>
		/// Id for this message, also used by ProtoInit.NetDataFactory to choose this type.
		/// </summary>
		internal static UInt32 _proto_id = 1003;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			// This message has no fields, so Marshal only makes sure a stream exists and returns
			// it unchanged.
			if (null == stream) { stream = VarData.Create(); }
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
				// With no known keys, every incoming key goes here and its value is read by tag
				// and discarded.
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PCGameHeart=>{");
			sb.Append("}");
			return sb.ToString();
		}
	}
}
