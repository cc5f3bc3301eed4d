/*
 * Holds one hero record and fills it from a binary table. Parse reads each field in declaration
 * order from the shared byte array and moves byteIndex past every value, so reading can continue
 * straight into the next record. Text fields are stored as an unsigned-short length followed by
 * that many bytes, which are handed to ReadUTFByte.
 */
using System;
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class HeroDef
    {

		public int Id;
		public int Heroid;
		public string Name;
		public int Type;
		public int SkillId;
		public int MaxHp;
		public int Attack;
		public int Defence;
		public float AttackSpeed;
		public float MoveSpeed;
		public float CritRate;
		public float CritDamage;
		public float DodgeRate;
		public float HitRate;
		public float Attackrange;
		public float arcAngle;
		public int Hprestore;
		public float Responsetime;
		public string AttrKey;
		public string AttrValue;
		public string Desc;
		public float ModelScale;

        /// <summary>
        /// The order of reads is the on-disk layout. Moving, adding or removing one read shifts
        /// every later field, so the reads must change together with whatever writes the bytes.
        /// </summary>
        public void Parse(byte[] bytes, ref int byteIndex)
        {
			Id = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Heroid = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// C# evaluates arguments left to right, so ReadUnsignedShort consumes the length
			// prefix before ReadUTFByte sees byteIndex. The string therefore starts right after
			// the prefix, and its byte count is limited to 0–65535.
			Name = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			Type = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SkillId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			MaxHp = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Attack = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Defence = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			AttackSpeed = ByteUtil.ReadFloat(bytes, ref byteIndex);
			MoveSpeed = ByteUtil.ReadFloat(bytes, ref byteIndex);
			CritRate = ByteUtil.ReadFloat(bytes, ref byteIndex);
			CritDamage = ByteUtil.ReadFloat(bytes, ref byteIndex);
			DodgeRate = ByteUtil.ReadFloat(bytes, ref byteIndex);
			HitRate = ByteUtil.ReadFloat(bytes, ref byteIndex);
			Attackrange = ByteUtil.ReadFloat(bytes, ref byteIndex);
			arcAngle = ByteUtil.ReadFloat(bytes, ref byteIndex);
			Hprestore = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Responsetime = ByteUtil.ReadFloat(bytes, ref byteIndex);
			AttrKey = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			AttrValue = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			Desc = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			ModelScale = ByteUtil.ReadFloat(bytes, ref byteIndex);
        }
    }
}
