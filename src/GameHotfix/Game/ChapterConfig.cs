/*
 * Reads the chapter table from bytes into a static dictionary keyed by chapter ID, which Get and
 * GetDefDic then read from.
 */
using System.Collections.Generic;
namespace GameHotfix.Game
{
    /// <summary>
    /// 章节配置
    /// </summary>
    public class ChapterConfig : GameHotfix.Framework.BaseConfig
    {
	     /// <summary>
        /// 解析数据
        /// <param name="bytes">Bytes.</param>
        /// </summary>
        public override void Deserialize(byte[] bytes)
        {
            _defDic.Clear();
            int byteIndex = 0;
            int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
            for (int i = 0; i < defCount; ++i)
            {
                ChapterDef def = new ChapterDef();
                // byteIndex is shared across rows, so each ChapterDef starts reading where the
                // previous one stopped.
                def.Parse(bytes, ref byteIndex);
                _defDic.Add(def.ID, def);
            }
        }

        public static ChapterDef Get(int ID)
        {
            ChapterDef def;
            _defDic.TryGetValue(ID, out def);
            // Returns null for an ID that was not loaded, or before Deserialize has run.
            return def;
        }

        public static Dictionary<int, ChapterDef> GetDefDic()
        {
            // Callers get the dictionary itself, not a copy.
            return _defDic;
        }

        private static Dictionary<int, ChapterDef> _defDic = new Dictionary<int, ChapterDef>();
    }
}
