/*
 * Parses constant rows from bytes into a static dictionary keyed by ID and exposes lookup by ID
 * plus the whole dictionary. Deserialize has to be called before lookups return anything.
 */
using System.Collections.Generic;
namespace GameHotfix.Game
{
    /// <summary>
    /// 常量配置
    /// </summary>
    public class ConstantConfig : GameHotfix.Framework.BaseConfig
    {
	     /// <summary>
        /// 解析数据
        /// <param name="bytes">Bytes.</param>
        /// </summary>
        public override void Deserialize(byte[] bytes)
        {
            _defDic.Clear();
            int byteIndex = 0;
            // The leading int is the number of rows; a value of zero or less leaves the table
            // empty.
            int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref byteIndex);
            for (int i = 0; i < defCount; ++i)
            {
                ConstantDef def = new ConstantDef();
                def.Parse(bytes, ref byteIndex);
                // A duplicate ID makes Add throw and stops the load at that row.
                _defDic.Add(def.ID, def);
            }
        }

        public static ConstantDef Get(int ID)
        {
            ConstantDef def;
            _defDic.TryGetValue(ID, out def);
            // Gives null when the ID is absent.
            return def;
        }

        public static Dictionary<int, ConstantDef> GetDefDic()
        {
            return _defDic;
        }

        private static Dictionary<int, ConstantDef> _defDic = new Dictionary<int, ConstantDef>();
    }
}
