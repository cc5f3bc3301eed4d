/*
 * Parses buff rows from bytes into a static map keyed by buff ID, then serves lookups by ID or
 * hands out the whole map.
 */
using System.Collections.Generic;
namespace GameHotfix.Game
{
    /// <summary>
    /// buff配置
    /// </summary>
    public class BuffConfig : GameHotfix.Framework.BaseConfig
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
                BuffDef def = new BuffDef();
                // Each Parse call moves byteIndex past its own row, so the next row starts exactly
                // where this one ended and any layout mismatch misreads every later row.
                def.Parse(bytes, ref byteIndex);
                _defDic.Add(def.ID, def);
            }
        }

        public static BuffDef Get(int ID)
        {
            BuffDef def;
            _defDic.TryGetValue(ID, out def);
            return def;
        }

        public static Dictionary<int, BuffDef> GetDefDic()
        {
            // This is the live dictionary, so a caller's changes affect every later Get.
            return _defDic;
        }

        private static Dictionary<int, BuffDef> _defDic = new Dictionary<int, BuffDef>();
    }
}
