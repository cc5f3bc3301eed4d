// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PCLinkLogin : IVarData
	{
		/// <summary>
		/// Id that GetId reports and that NetDataFactory uses to build this type.
		/// </summary>
		internal static UInt32 _proto_id = 30;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// User, Pass and Code are written as strings under keys 1, 2 and 3, in that order.
			stream.WriteString(1,User);
			stream.WriteString(2,Pass);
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
			VarData.TAG tag = (VarData.TAG)tagval;
			switch (key)
			{
				// Each case must use the same key Marshal wrote for that field. Otherwise the
				// value lands in the wrong field or is dropped by default.
				case 1: User = stream.ReadString(tag); break;
				case 2: Pass = stream.ReadString(tag); break;
				case 3: Code = stream.ReadString(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			// Lists all three fields, Pass included, as name:value; pairs inside braces.
			StringBuilder sb = new StringBuilder();
			sb.Append("PCLinkLogin=>{");
			sb.Append("User:" + User + ";");
			sb.Append("Pass:" + Pass + ";");
			sb.Append("Code:" + Code + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Empty strings rather than null, so a field missing from the data stays "" and Marshal
		/// and ToString still have a value.
		/// </summary>
		public string User = "";
		public string Pass = "";
		public string Code = "";
	}
}
