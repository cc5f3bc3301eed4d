/*
 * Holds one shop goods record. Parse reads eight integers, the float Sales, the Rewards string,
 * the integer Name and finally the Icon string, moving byteIndex forward at each step.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class ShopGoodsDef
    {

		public int ID;
		public int Placement;
		public int WeekDay;
		public int FreeType;
		public int CD;
		public int ShopId;
		public int Diamond;
		public int Gold;
		public float Sales;
		public string Rewards;
		/// <summary>
		/// Name is an integer, not text.
		/// </summary>
		public int Name;
		public string Icon;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Placement = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			WeekDay = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			FreeType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			CD = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			ShopId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Diamond = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Gold = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Sales = ByteUtil.ReadFloat(bytes, ref byteIndex);
			Rewards = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			// Name sits between two strings in the layout, so any change to how the Rewards prefix
			// is read shifts the position this integer is read from.
			Name = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Icon = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
