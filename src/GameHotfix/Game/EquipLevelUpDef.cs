namespace GameHotfix.Game
{
	/// <summary>
	/// 装备升级配置数值定义
	/// </summary>
	public class EquipLevelUpDef
	{
	/// <summary>
	/// 升级ID
	/// </summary>
	public int ID;
	/// <summary>
	/// 装备挂点
	/// </summary>
	public int Slot;
	/// <summary>
	/// 等级
	/// </summary>
	public int Level;
	/// <summary>
	/// 升级增加值
	/// </summary>
	public string LevelUpValue;

		/// <summary>
		/// Three ints followed by one length-prefixed string; the order has to match the data.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Slot = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Level = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					LevelUpValue = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
				}
	}
}
