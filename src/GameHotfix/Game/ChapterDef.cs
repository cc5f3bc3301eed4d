/*
 * Holds one chapter row and reads it from a shared byte cursor, so the fields must be read in
 * exactly the order the table was written. Text fields such as MonsterInterval, MonsterRound and
 * BossRound are kept as raw strings and are not split or checked here.
 */
namespace GameHotfix.Game
{
	/// <summary>
	/// 章节配置数值定义
	/// </summary>
	public class ChapterDef
	{
	/// <summary>
	/// ID
	/// </summary>
	public int ID;
	/// <summary>
	/// 名字
	/// </summary>
	public int Name;
	/// <summary>
	/// 标题
	/// </summary>
	public int Title;
	/// <summary>
	/// 描述
	/// </summary>
	public int Description;
	/// <summary>
	/// 地图图片
	/// </summary>
	public string MapImg;
	/// <summary>
	/// 地图关卡信息
	/// </summary>
	public string LevelMapID;
	/// <summary>
	/// 章节选中Icon
	/// </summary>
	public string Icon;
	/// <summary>
	/// 奖励
	/// </summary>
	public string Reward;
	/// <summary>
	/// 血量加成
	/// </summary>
	public string HpMaxAddRate;
	/// <summary>
	/// 攻击力加成
	/// </summary>
	public string AttackAddRate;
	/// <summary>
	/// 怪物生成间隔,波 秒 波 秒 波 秒 波 秒
	/// </summary>
	public string MonsterInterval;
	/// <summary>
	/// 每波的组合，3个数字为一波，每组三个数字对应一个组合
	/// </summary>
	public string MonsterRound;
	/// <summary>
	/// Boss波，3个数字为一组
	/// </summary>
	public string BossRound;
	/// <summary>
	/// 关卡时间
	/// </summary>
	public int Time;

		/// <summary>
		/// Walks byteIndex through the row in field order: four ints, nine strings, then one int.
		/// Swapping or inserting a read shifts every later field and every following row.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Name = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Title = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Description = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					// The inner ReadUnsignedShort is evaluated first as an argument, so it reads
					// the string length and moves byteIndex past it before ReadUTFByte reads a
					// string of that length from the new position; every string read below follows
					// the same pattern.
					MapImg = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					LevelMapID = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					Icon = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					Reward = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					HpMaxAddRate = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					AttackAddRate = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					MonsterInterval = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					MonsterRound = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					BossRound = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									// Time is the only field after the strings, so its value
									// depends on all nine string lengths having been read
									// correctly.
									Time = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
				}
	}
}
