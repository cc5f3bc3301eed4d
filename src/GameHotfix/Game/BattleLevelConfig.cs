/*
 * Builds a static table of BattleLevelDef rows keyed by ID from a byte blob whose first value is
 * the row count, followed by that many rows stored back to back.
 */
using System.Collections.Generic;
namespace GameHotfix.Game
{
    /// <summary>
    /// 战斗内等级经验配置
    /// </summary>
    public class BattleLevelConfig : GameHotfix.Framework.BaseConfig
    {
	     /// <summary>
        /// 解析数据
        /// <param name="bytes">Bytes.</param>
        /// </summary>
        public override void Deserialize(byte[] bytes)
        {
            _defDic.Clear();
            int byteIndex = 0;
            // A count of zero or less skips the loop and leaves the table empty.
            int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
            for (int i = 0; i < defCount; ++i)
            {
                BattleLevelDef def = new BattleLevelDef();
                def.Parse(bytes, ref byteIndex);
                _defDic.Add(def.ID, def);
            }
        }

        public static BattleLevelDef Get(int ID)
        {
            BattleLevelDef def;
            _defDic.TryGetValue(ID, out def);
            // An unknown ID yields null, because TryGetValue leaves def at its default when the
            // key is missing.
            return def;
        }

        public static Dictionary<int, BattleLevelDef> GetDefDic()
        {
            return _defDic;
        }

        private static Dictionary<int, BattleLevelDef> _defDic = new Dictionary<int, BattleLevelDef>();
    }
}
