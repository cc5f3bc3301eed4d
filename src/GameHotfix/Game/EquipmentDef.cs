/*
 * Holds one equipment row and reads it from a shared byte cursor. Ints, length-prefixed strings
 * and one trailing float are interleaved, so the order of reads in Parse defines the row layout
 * byte for byte.
 */
namespace GameHotfix.Game
{
	/// <summary>
	/// 装备配置数值定义
	/// </summary>
	public class EquipmentDef
	{
	/// <summary>
	/// id
	/// </summary>
	public int ID;
	/// <summary>
	/// 装备名称
	/// </summary>
	public string Equname;
	/// <summary>
	/// 装备类型
	/// </summary>
	public int Relictype;
	/// <summary>
	/// 装备品质
	/// </summary>
	public int Quality;
	/// <summary>
	/// 装备描述
	/// </summary>
	public string Desc;
	/// <summary>
	/// 装备图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// 消耗道具id
	/// </summary>
	public int ItemId;
	/// <summary>
	/// 升级数值
	/// </summary>
	public string LevelUp;
	/// <summary>
	/// 合成id
	/// </summary>
	public int FuseId;
	/// <summary>
	/// 合成类型
	/// </summary>
	public int FuseType;
	/// <summary>
	/// 稀有属性类型
	/// </summary>
	public string AttrRareKey;
	/// <summary>
	/// 稀有属性值
	/// </summary>
	public string AttrRareValue;
	/// <summary>
	/// 普通属性类型
	/// </summary>
	public string AttrKey;
	/// <summary>
	/// 普通属性值
	/// </summary>
	public string AttrValue;
	/// <summary>
	/// 武器技能ID
	/// </summary>
	public int WeaponSkillID;
	/// <summary>
	/// 技能id
	/// </summary>
	public int SkillID;
	/// <summary>
	/// 技能等级
	/// </summary>
	public int SkillLevel;
	/// <summary>
	/// 等级上限
	/// </summary>
	public int LevelMAX;
	/// <summary>
	/// 升级属性增加值
	/// </summary>
	public float LevelupValue;

		/// <summary>
		/// Reads nineteen fields in declaration order and leaves byteIndex at the start of the next
		/// row; adding a field means adding its read at the matching position.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					Equname = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									Relictype = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Quality = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					Desc = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					Icon = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									ItemId = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					// LevelUp is a string read here, separate from the float LevelupValue read at
					// the end; the two names differ only in case.
					LevelUp = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									FuseId = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									FuseType = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					// The rare and normal attribute keys and values are kept as four separate raw
					// strings; Parse does not pair keys with values or check that their entry
					// counts match.
					AttrRareKey = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					AttrRareValue = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					AttrKey = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					AttrValue = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									// From here to the end every field is numeric: four ints, then
									// one float.
									WeaponSkillID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									SkillID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									SkillLevel = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									LevelMAX = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									// The float closes the row, so the next row's ID is read
									// immediately after it.
									LevelupValue = GameInit.Framework.ByteUtil.ReadFloat(bytes, ref byteIndex);
			
				}
	}
}
