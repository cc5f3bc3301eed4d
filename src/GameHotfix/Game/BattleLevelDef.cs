namespace GameHotfix.Game
{
	/// <summary>
	/// 战斗内等级经验配置数值定义
	/// </summary>
	public class BattleLevelDef
	{
	/// <summary>
	/// 等级
	/// </summary>
	public int ID;
	/// <summary>
	/// 升级所需经验
	/// </summary>
	public int ExpNeed;

		/// <summary>
		/// Two signed ints per record, read in this order; the record is always 8 bytes.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									ExpNeed = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
				}
	}
}
