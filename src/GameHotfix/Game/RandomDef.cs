/*
 * Holds one weighted entry. Parse reads ID, RandomId and Weight as integers, then Rewards and None
 * as length-prefixed strings, advancing byteIndex past each.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class RandomDef
    {

		public int ID;
		public int RandomId;
		public int Weight;
		public string Rewards;
		public string None;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			RandomId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// Weight is stored exactly as read, with no range or sign check here.
			Weight = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Rewards = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			None = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
