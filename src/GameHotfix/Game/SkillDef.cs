/*
 * Holds one skill record decoded from a binary table. Parse reads 28 values in declaration order:
 * seventeen integers, three booleans and eight length-prefixed strings. It leaves byteIndex just
 * past the last value, so the next record can be parsed from there.
 */
using System;
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class SkillDef
    {

		public int ID;
		public int Type;
		public bool IsEquipSkill;
		public int HandType;
		public int SkillKind;
		public int MaxLevel;
		public int Weight;
		public int RelationWeight;
		public int UpgradeWeight;
		public int ReduceCDType;
		public int UltimateSkillID;
		public int BaseSkillID;
		public int RelationSkillID;
		public bool IsHeroSkill;
		public bool Hide;
		/// <summary>
		/// Name is stored as an integer rather than text.
		/// </summary>
		public int Name;
		public int EffectType;
		public string AttrKey;
		public int BulletType;
		public int BulletDamageType;
		public string BulletRes;
		public string HitEffect;
		public string Icon;
		public string AttackPointEffect;
		public string Effect;
		public string SkillAudio;
		public string SkillHitAudio;
		public int SkillAbility;

        /// <summary>
        /// The order of reads defines the layout. Inserting a field here without changing the
        /// writer makes every later value, and every later record, be read from the wrong offset.
        /// </summary>
        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Type = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// IsEquipSkill is read with ReadBoolean right after ID and Type; its byte width
			// decides the offset of everything that follows.
			IsEquipSkill = ByteUtil.ReadBoolean(bytes, ref byteIndex);
			HandType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SkillKind = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			MaxLevel = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Weight = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			RelationWeight = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			UpgradeWeight = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			ReduceCDType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			UltimateSkillID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			BaseSkillID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			RelationSkillID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// IsHeroSkill and Hide are two consecutive boolean reads between integer fields.
			IsHeroSkill = ByteUtil.ReadBoolean(bytes, ref byteIndex);
			Hide = ByteUtil.ReadBoolean(bytes, ref byteIndex);
			Name = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			EffectType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			AttrKey = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			BulletType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			BulletDamageType = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// BulletRes through SkillHitAudio are seven strings in a row. Each has its own
			// unsigned-short length prefix, and reading that prefix moves byteIndex past it before
			// the string bytes are read.
			BulletRes = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			HitEffect = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			Icon = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			AttackPointEffect = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			Effect = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			SkillAudio = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			SkillHitAudio = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			// SkillAbility is the final integer, so byteIndex ends just after it.
			SkillAbility = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
        }
    }
}
