using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 宝箱
    /// </summary>
    [Serializable]
    public class DRCPNTreasure : BasicCfg
    {
        public int m_nTreasureID = 0;
        public int m_nEntityId = 0;

        public static Dictionary<int, DRCPNTreasure> m_szDict = new Dictionary<int, DRCPNTreasure>();

        public override int Id => m_nTreasureID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNTreasure>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNTreasure GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNTreasure GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
