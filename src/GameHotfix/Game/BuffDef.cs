namespace GameHotfix.Game
{
	/// <summary>
	/// buff配置数值定义
	/// </summary>
	public class BuffDef
	{
	/// <summary>
	/// buffId
	/// </summary>
	public int ID;
	/// <summary>
	/// buff类型
	/// </summary>
	public int Type;
	/// <summary>
	/// 作用单位类型
	/// </summary>
	public int EffectUnitType;
	/// <summary>
	/// 影响属性
	/// </summary>
	public int AttrKey;
	/// <summary>
	/// Buff效果类型
	/// </summary>
	public int EffectType;
	/// <summary>
	/// 效果间隔
	/// </summary>
	public float Interval;
	/// <summary>
	/// 触发概率
	/// </summary>
	public int TriggerRate;
	/// <summary>
	/// buff效果值
	/// </summary>
	public int Value;
	/// <summary>
	/// 效果类型
	/// </summary>
	public int ValueType;
	/// <summary>
	/// 持续范围
	/// </summary>
	public float Range;
	/// <summary>
	/// 持续时间
	/// </summary>
	public float Duration;
	/// <summary>
	/// 音效
	/// </summary>
	public string Sound;
	/// <summary>
	/// 特效id
	/// </summary>
	public string Effect;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// buff名字
	/// </summary>
	public int Name;
	/// <summary>
	/// buff描述
	/// </summary>
	public int Description;

		/// <summary>
		/// Read order has to match the file layout exactly; the sequence mixes ints, floats and
		/// length-prefixed strings.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Type = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									EffectUnitType = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									AttrKey = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									EffectType = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									// Interval, Range and Duration are floats; every other numeric
									// field is a signed int.
									Interval = GameInit.Framework.ByteUtil.ReadFloat(bytes, ref byteIndex);
			
									TriggerRate = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Value = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									ValueType = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Range = GameInit.Framework.ByteUtil.ReadFloat(bytes, ref byteIndex);
			
									Duration = GameInit.Framework.ByteUtil.ReadFloat(bytes, ref byteIndex);
			
					// Three strings in a row, each with its own 16-bit length prefix; a wrong
					// prefix throws off everything after it.
					Sound = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					Effect = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					Icon = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									// Name and Description are ints here, not text.
									Name = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Description = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
				}
	}
}
