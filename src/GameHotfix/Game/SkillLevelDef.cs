/*
 * Holds one level entry for a skill, keyed by SkillID and Level. Parse reads 32 values in
 * declaration order, mostly floats and integers plus four length-prefixed strings. It advances
 * byteIndex past each value, so records can be read back to back from one array.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class SkillLevelDef
    {

		public int ID;
		public int SkillID;
		public int Level;
		public string Buffs;
		public string AttrValue;
		public float Damage;
		public string MonsterType;
		public float SkillCD;
		public float DamageTime;
		public float Radius;
		public float Width;
		public float Height;
		public float SkillTime;
		public float TwiningTime;
		public float VertigoTime;
		public float HitBackLen;
		public int BulletCount;
		public float BulletInterval;
		public float BulletRange;
		public float BulletSpeed;
		public int Description;
		public float SummonCount;
		public int SummomConfigID;
		public float SummonAngle;
		public int SummonLimitCount;
		public float SummonAddRate;
		public int RoundTriggerTimes;
		public float EffectRadius;
		public float EffectWidth;
		public float EffectHeight;
		public string FetchBuffs;
		public float AddDamage;

        /// <summary>
        /// Each call advances byteIndex, and the sequence of calls is the record layout. Changing
        /// one read misaligns the rest of this record and every record after it.
        /// </summary>
        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SkillID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Level = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Buffs = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			AttrValue = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			// Damage is the first float, read between the AttrValue and MonsterType strings.
			Damage = ByteUtil.ReadFloat(bytes, ref byteIndex);
			MonsterType = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			SkillCD = ByteUtil.ReadFloat(bytes, ref byteIndex);
			DamageTime = ByteUtil.ReadFloat(bytes, ref byteIndex);
			Radius = ByteUtil.ReadFloat(bytes, ref byteIndex);
			Width = ByteUtil.ReadFloat(bytes, ref byteIndex);
			Height = ByteUtil.ReadFloat(bytes, ref byteIndex);
			SkillTime = ByteUtil.ReadFloat(bytes, ref byteIndex);
			TwiningTime = ByteUtil.ReadFloat(bytes, ref byteIndex);
			VertigoTime = ByteUtil.ReadFloat(bytes, ref byteIndex);
			HitBackLen = ByteUtil.ReadFloat(bytes, ref byteIndex);
			// BulletCount is an integer read among floats. The reader call chosen, not the field
			// type alone, decides how many bytes are consumed, so both must agree with the data.
			BulletCount = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			BulletInterval = ByteUtil.ReadFloat(bytes, ref byteIndex);
			BulletRange = ByteUtil.ReadFloat(bytes, ref byteIndex);
			BulletSpeed = ByteUtil.ReadFloat(bytes, ref byteIndex);
			// Description is an integer, not text.
			Description = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// SummonCount is a float while SummonLimitCount below is an integer, so each uses a
			// different reader; changing either type without changing the data would misread every
			// later field.
			SummonCount = ByteUtil.ReadFloat(bytes, ref byteIndex);
			SummomConfigID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SummonAngle = ByteUtil.ReadFloat(bytes, ref byteIndex);
			SummonLimitCount = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SummonAddRate = ByteUtil.ReadFloat(bytes, ref byteIndex);
			RoundTriggerTimes = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			EffectRadius = ByteUtil.ReadFloat(bytes, ref byteIndex);
			EffectWidth = ByteUtil.ReadFloat(bytes, ref byteIndex);
			EffectHeight = ByteUtil.ReadFloat(bytes, ref byteIndex);
			// FetchBuffs is the only string after the numeric fields that begin with SkillCD; it
			// is read as a length prefix followed by its bytes.
			FetchBuffs = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			AddDamage = ByteUtil.ReadFloat(bytes, ref byteIndex);
        }
    }
}
