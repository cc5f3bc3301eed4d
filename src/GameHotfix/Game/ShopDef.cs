/*
 * Holds one shop product record. Parse reads, in order, an integer ID, the ProductID string, an
 * integer ShopName, two float prices, an integer ShopType and the Rewards string.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class ShopDef
    {

		public int ID;
		public string ProductID;
		public int ShopName;
		/// <summary>
		/// Price and StanderPrice are floats, so code that compares or displays them works with
		/// binary floating-point values.
		/// </summary>
		public float Price;
		public float StanderPrice;
		public int ShopType;
		public string Rewards;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			ProductID = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			ShopName = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Price = ByteUtil.ReadFloat(bytes, ref byteIndex);
			StanderPrice = ByteUtil.ReadFloat(bytes, ref byteIndex);
			ShopType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Rewards = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
