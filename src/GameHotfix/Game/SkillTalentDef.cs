/*
 * Holds one skill talent record made entirely of integers. Parse reads all eight in declaration
 * order, with no strings, so each record takes the same number of bytes as long as ReadSignedInt
 * reads a fixed width.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class SkillTalentDef
    {

		public int ID;
		public int NextId;
		/// <summary>
		/// PreSkills holds a single integer, not a list.
		/// </summary>
		public int PreSkills;
		public int LevelNeed;
		public int SkillPoint;
		public int CoinCost;
		public int AttributeId;
		public int SkillId;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			NextId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			PreSkills = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			LevelNeed = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SkillPoint = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			CoinCost = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			AttributeId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SkillId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
        }
    }
}
