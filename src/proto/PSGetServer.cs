// Code Create By Tool
using System;
using System.Collections.Generic;
using System.Text;
using dllstream;
namespace proto
{
	//---stremable---
	public class PSGetServer : IVarData
	{
		/// <summary>
		/// Id that GetId reports for this message type.
		/// </summary>
		internal static UInt32 _proto_id = 12;
		public UInt32 GetId()
		{
			return _proto_id;
		}
		public VarData Marshal(VarData stream)
		{
			if (null == stream) { stream = VarData.Create(); }
			// Page and PageAll go out as plain ints under keys 1 and 2. Old is written as a nested
			// object under key 10, and the Recommend and Servers lists as TServer arrays under
			// keys 11 and 12. All three nested writes pass 10 as their second argument.
			stream.WriteInt32(1,Page);
			stream.WriteInt32(2,PageAll);
			stream.WriteObject(10,10,Old);
			stream.WriteArray<TServer>(11,10,Recommend);
			stream.WriteArray<TServer>(12,10,Servers);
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
				case 1: Page = stream.ReadInt32(tag); break;
				case 2: PageAll = stream.ReadInt32(tag); break;
				// ReadObject gets the current Old and the tag, and its result is cast back to
				// TServer.
				case 10: Old = (TServer)stream.ReadObject(tag,Old); break;
				// The two lists are read with NetDataFactory and TServer._proto_id, so each
				// element is built as a TServer by the factory and then filled from the stream.
				// The existing list is passed in and replaced by the result.
				case 11: Recommend = stream.ReadArray<TServer>(tag,Recommend,ProtoInit.NetDataFactory,TServer._proto_id); break;
				case 12: Servers = stream.ReadArray<TServer>(tag,Servers,ProtoInit.NetDataFactory,TServer._proto_id); break;
				default: stream.ReadByTag(tag); break;
			}
			return;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("PSGetServer=>{");
			sb.Append("Page:" + Page + ";");
			sb.Append("PageAll:" + PageAll + ";");
			sb.Append("Old:" + Old + ";");
			// Lists are formatted with VarData.StringFromList, and Old through TServer.ToString.
			sb.Append("Recommend:" + VarData.StringFromList(Recommend)+ ";");
			sb.Append("Servers:" + VarData.StringFromList(Servers)+ ";");
			sb.Append("}");
			return sb.ToString();
		}
		public int Page;
		public int PageAll;
		/// <summary>
		/// Old starts as a new TServer and both lists start empty, not null, so Marshal and
		/// ToString work before anything is read.
		/// </summary>
		public TServer Old = new TServer();
		public List<TServer> Recommend = new List<TServer>();
		public List<TServer> Servers = new List<TServer>();
	}
}
