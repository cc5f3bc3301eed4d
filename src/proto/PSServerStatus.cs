// Code Create By Tool
using System;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSServerStatus : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 46;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Like PCServerStatus, Status uses key 3 and leaves key 2 unused.
			stream.WriteInt64(1,Id);
			stream.WriteInt32(3,Status);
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
			// Any key except 1 and 3 falls to default, where its value is read by tag and dropped.
			VarData.TAG tag = (VarData.TAG)tagval;
			switch (key)
			{
				case 1: Id = stream.ReadInt64(tag); break;
				case 3: Status = stream.ReadInt32(tag); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSServerStatus=>{");
			sb.Append("Id:" + Id + ";");
			sb.Append("Status:" + Status + ";");
			sb.Append("}");
			return sb.ToString();
		}
		/// <summary>
		/// Both stay 0 when their keys do not arrive.
		/// </summary>
		public long Id;
		public int Status;
	}
}
