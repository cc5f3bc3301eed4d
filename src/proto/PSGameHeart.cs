// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSGameHeart : IVarData
	{
		/// <summary>
		/// Id that GetId reports and that NetDataFactory uses to build this type.
		/// </summary>
		internal static UInt32 _proto_id = 1004;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			// There are no fields to write, so the returned stream holds only what the caller put
			// in it.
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
				// Every key takes this branch, because the type defines none of its own.
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// Always yields the same text, "PSGameHeart=>{}".
			sb.Append("PSGameHeart=>{");
			sb.Append("}");
			return sb.ToString();
		}
	}
}
