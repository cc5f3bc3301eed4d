/*
 * Loads monster refresh rows from a byte blob into a static dictionary keyed by ID. The blob holds
 * a row count and then the rows in sequence, and the dictionary stays shared by all instances.
 */
using System.Collections.Generic;
namespace GameHotfix.Game
{
    /// <summary>
    /// 章节怪物刷新配置
    /// </summary>
    public class ChapterMonsterRefreshConfig : GameHotfix.Framework.BaseConfig
    {
	     /// <summary>
        /// 解析数据
        /// <param name="bytes">Bytes.</param>
        /// </summary>
        public override void Deserialize(byte[] bytes)
        {
            _defDic.Clear();
            int byteIndex = 0;
            // With a count of zero or less nothing is added, and the table is simply left cleared.
            int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
            for (int i = 0; i < defCount; ++i)
            {
                ChapterMonsterRefreshDef def = new ChapterMonsterRefreshDef();
                def.Parse(bytes, ref byteIndex);
                // Add throws if two rows share an ID, leaving only the rows parsed before it in
                // the table.
                _defDic.Add(def.ID, def);
            }
        }

        public static ChapterMonsterRefreshDef Get(int ID)
        {
            ChapterMonsterRefreshDef def;
            _defDic.TryGetValue(ID, out def);
            // Missing IDs return null, so callers must check the result.
            return def;
        }

        public static Dictionary<int, ChapterMonsterRefreshDef> GetDefDic()
        {
            return _defDic;
        }

        private static Dictionary<int, ChapterMonsterRefreshDef> _defDic = new Dictionary<int, ChapterMonsterRefreshDef>();
    }
}
