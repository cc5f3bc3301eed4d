namespace GameHotfix.Game
{
	/// <summary>
	/// 特效配置数值定义
	/// </summary>
	public class EffectDef
	{
	/// <summary>
	/// 编号
	/// </summary>
	public int ID;
	/// <summary>
	/// 特效名字
	/// </summary>
	public string EffectName;
	/// <summary>
	/// 播放时长
	/// </summary>
	public float Time;
	/// <summary>
	/// 是否循环
	/// </summary>
	public int Loop;
	/// <summary>
	/// 挂点
	/// </summary>
	public int PosType;
	/// <summary>
	/// 大小比例
	/// </summary>
	public float PosScale;

		/// <summary>
		/// Layout is int, string, float, int, int, float, read in this order.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					EffectName = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									Time = GameInit.Framework.ByteUtil.ReadFloat(bytes, ref byteIndex);
			
									// Loop is read as an int, not a boolean.
									Loop = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									PosType = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									PosScale = GameInit.Framework.ByteUtil.ReadFloat(bytes, ref byteIndex);
			
				}
	}
}
