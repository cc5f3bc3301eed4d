/*
 * Holds one talent record. Parse reads eight integers, the Icon string, the integer Level and then
 * the AttrKey and AttrValue strings, moving byteIndex past each value in turn.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class TalentDef
    {

		public int ID;
		public int NextId;
		public int LevelNeed;
		public int CoinCost;
		public int TalentId;
		/// <summary>
		/// Name, Des and Describle are integers, not text.
		/// </summary>
		public int Name;
		public int Des;
		public int Describle;
		public string Icon;
		public int Level;
		public string AttrKey;
		public string AttrValue;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			NextId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			LevelNeed = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			CoinCost = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			TalentId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Name = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Des = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Describle = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Icon = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			// Level comes after Icon in the layout rather than alongside the other integers.
			Level = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// AttrKey and AttrValue are two separate raw strings; this class does not check that
			// they line up.
			AttrKey = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			AttrValue = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
