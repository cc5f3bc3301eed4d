namespace GameHotfix.Game
{
	/// <summary>
	/// 引导配置数值定义
	/// </summary>
	public class GuideDef
	{
	/// <summary>
	/// ID
	/// </summary>
	public int ID;
	/// <summary>
	/// key
	/// </summary>
	public string Key;
	/// <summary>
	/// Key的注释
	/// </summary>
	public string _;
	/// <summary>
	/// 替换按钮
	/// </summary>
	public int ReMap;
	/// <summary>
	/// 是否强制引导
	/// </summary>
	public bool Force;
	/// <summary>
	/// 前置引导
	/// </summary>
	public string PreGuide;
	/// <summary>
	/// 后置引导
	/// </summary>
	public int Next;
	/// <summary>
	/// 是否自动播放
	/// </summary>
	public int AutoPlay;
	/// <summary>
	/// 自动播放时间
	/// </summary>
	public int AutoPlayTime;
	/// <summary>
	/// 引导手指
	/// </summary>
	public int Finger;
	/// <summary>
	/// 文字type
	/// </summary>
	public int WordsType;
	/// <summary>
	/// NPC显示位置
	/// </summary>
	public int NPCY;
	/// <summary>
	/// 引导文字
	/// </summary>
	public int Words;

		/// <summary>
		/// Order and types must match the data: int, three strings, int, a boolean, a string, then
		/// six ints.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					Key = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					// The field named "_" is still read, because the data holds a string there;
					// skipping it would misalign every later field.
					_ = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									ReMap = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									// The only field read with ReadBoolean; its width is whatever
									// ByteUtil uses, and the fields after it depend on that.
									Force = GameInit.Framework.ByteUtil.ReadBoolean(bytes, ref byteIndex);
			
					// PreGuide is a string, while Next is an int.
					PreGuide = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									Next = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									AutoPlay = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									AutoPlayTime = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Finger = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									WordsType = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									NPCY = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Words = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
				}
	}
}
