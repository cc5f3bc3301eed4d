/*
 * Holds one monster refresh row: an ID and a count as ints, three length-prefixed strings, then
 * WarnType as an int.
 */
namespace GameHotfix.Game
{
	/// <summary>
	/// 章节怪物刷新配置数值定义
	/// </summary>
	public class ChapterMonsterRefreshDef
	{
	/// <summary>
	/// ID
	/// </summary>
	public int ID;
	/// <summary>
	/// 怪物数量
	/// </summary>
	public int Count;
	/// <summary>
	/// 怪物
	/// </summary>
	public string Monsters;
	/// <summary>
	/// 生成点坐标索引
	/// </summary>
	public string PosIndexes;
	/// <summary>
	/// 名称
	/// </summary>
	public string Name;
	/// <summary>
	/// 警示类型：0：WARNING 1：空
	/// </summary>
	public int WarnType;

		/// <summary>
		/// Reads the fields in declared order from the shared cursor; Monsters and PosIndexes stay
		/// unparsed strings, and nothing here checks that their entries agree with Count.
		/// </summary>
		public void Parse(byte[] bytes, ref int byteIndex)
		{
									ID = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
									Count = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
					Monsters = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					PosIndexes = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
					Name = GameInit.Framework.ByteUtil.ReadUTFByte(bytes, GameInit.Framework.ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			
									// WarnType is read last, after the three strings, so a wrong
									// string length earlier in the row shows up here as a garbled
									// value.
									WarnType = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			
				}
	}
}
