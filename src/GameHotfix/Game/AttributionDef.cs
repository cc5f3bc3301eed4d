namespace GameHotfix.Game
{
	/// <summary>
	/// 属性配置数值定义
	/// </summary>
	public class AttributionDef
	{
	/// <summary>
	/// 属性ID
	/// </summary>
	public int ID;
	/// <summary>
	/// 属性名字
	/// </summary>
	public int Name;
	/// <summary>
	/// 属性英文简写
	/// </summary>
	public string EnglishName;
	/// <summary>
	/// 属性类型 0整数 1浮点数 2百分比
	/// </summary>
	public int Type;
	/// <summary>
	/// 最小值
	/// </summary>
	public int Min;
	/// <summary>
	/// 最大值
	/// </summary>
	public int Max;
	/// <summary>
	/// 属性系数
	/// </summary>
	public float Power;

		/// <summary>
		/// Fields must be read in exactly this order and width; reordering shifts every later field
		/// and every later record in the table.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Name = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					// Strings are stored as an unsigned 16-bit byte length followed by that many
					// bytes.
					EnglishName = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									Type = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Min = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Max = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									// Power is the only float field; the other numeric fields are
									// 32-bit signed ints.
									Power = GameInit.Framework.ByteUtil.ReadFloat(bytes, ref byteIndex);
			
				}
	}
}
