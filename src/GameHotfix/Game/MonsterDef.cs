/*
 * Holds one monster record decoded from a binary table. Parse reads the fields in declaration
 * order: four integers, two length-prefixed strings, four more integers, six strings and two
 * floats. Each read moves byteIndex forward, so the next record begins where this one ends.
 */
using System;
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class MonsterDef
    {

		public int ID;
		public int Type;
		public int DamageType;
		public int SkillID;
		public string Buffs;
		public string Model;
		public int BattleExp;
		public int BattleExpRate;
		public int DropGoldCount;
		public int BattleGoldRate;
		public string DropItems;
		public string DropItemsRate;
		public string DropSkills;
		public string DropSkillsRate;
		public string AttrKey;
		public string AttrValue;
		public float ModelScale;
		public float MonsterPower;

        /// <summary>
        /// The reads must follow the exact layout of the source bytes. One misplaced read throws
        /// off every later field, including those of the following records that share the same
        /// byteIndex.
        /// </summary>
        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Type = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			DamageType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SkillID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Buffs = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			Model = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			BattleExp = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			BattleExpRate = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			DropGoldCount = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			BattleGoldRate = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// The drop lists and their rates arrive as separate raw strings. This method pairs
			// nothing and leaves any splitting or matching to the code that uses them.
			DropItems = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			DropItemsRate = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			DropSkills = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			DropSkillsRate = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			AttrKey = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			AttrValue = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			ModelScale = ByteUtil.ReadFloat(bytes, ref byteIndex);
			MonsterPower = ByteUtil.ReadFloat(bytes, ref byteIndex);
        }
    }
}
