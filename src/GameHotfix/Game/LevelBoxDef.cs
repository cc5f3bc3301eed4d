/*
 * Holds one level box record. Parse reads six integers and then the Rewards string, consuming its
 * unsigned-short length prefix before its bytes, and leaves byteIndex after the record.
 */
using System;
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class LevelBoxDef
    {

		public int ID;
		public int Previous;
		public int Next;
		public int Level;
		public int Type;
		public int Value;
		public string Rewards;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Previous = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Next = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Level = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Type = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Value = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// Rewards stays as raw text here; nothing in this class splits or checks it.
			Rewards = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
