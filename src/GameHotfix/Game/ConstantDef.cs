/*
 * Holds one constant row, read as an int ID, an int value and a length-prefixed description
 * string.
 */
namespace GameHotfix.Game
{
	/// <summary>
	/// 常量配置数值定义
	/// </summary>
	public class ConstantDef
	{
	/// <summary>
	/// ID
	/// </summary>
	public int ID;
	/// <summary>
	/// 数值
	/// </summary>
	public int Value;
	/// <summary>
	/// 描述
	/// </summary>
	public string Description;

		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Value = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					// The length prefix is read before the description text, leaving byteIndex at
					// the next row's start.
					Description = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
				}
	}
}
