/*
 * Loads attribute definitions from a binary table into a static dictionary keyed by ID and answers
 * lookups from it. Deserialize must run before Get or GetDefDic return data, and every instance
 * shares the same dictionary.
 */
using System.Collections.Generic;
namespace GameHotfix.Game
{
    /// <summary>
    /// 属性配置配置
    /// </summary>
    public class AttributionConfig : GameHotfix.Framework.BaseConfig
    {
	     /// <summary>
        /// 解析数据
        /// <param name="bytes">Bytes.</param>
        /// </summary>
        public override void Deserialize(byte[] bytes)
        {
            // Clearing first makes a reload replace the table instead of merging into it.
            _defDic.Clear();
            int byteIndex = 0;
            int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
            for (int i = 0; i < defCount; ++i)
            {
                AttributionDef def = new AttributionDef();
                def.Parse(bytes, ref byteIndex);
                // Dictionary.Add throws on a repeated ID, so a duplicate row stops loading
                // partway.
                _defDic.Add(def.ID, def);
            }
        }

        public static AttributionDef Get(int ID)
        {
            AttributionDef def;
            _defDic.TryGetValue(ID, out def);
            return def;
        }

        public static Dictionary<int, AttributionDef> GetDefDic()
        {
            return _defDic;
        }

        private static Dictionary<int, AttributionDef> _defDic = new Dictionary<int, AttributionDef>();
    }
}
