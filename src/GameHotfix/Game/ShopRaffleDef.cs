/*
 * Holds one raffle entry. Parse reads ID and Type, a boolean IsRare, the integer Weight and the
 * Rewards string, in that order.
 */
using System;
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class ShopRaffleDef
    {

		public int ID;
		public int Type;
		public bool IsRare;
		public int Weight;
		public string Rewards;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Type = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// This boolean sits between integer reads, so its byte width must match the writer's
			// for Weight to be read from the right position.
			IsRare = ByteUtil.ReadBoolean(bytes, ref byteIndex);
			Weight = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Rewards = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
