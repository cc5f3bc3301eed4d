using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 抽取词条
    /// </summary>
    [Serializable]
    public class DRCPNDrawWordEntry : BasicCfg
    {
        public int m_nId = 0;
        public int m_nType = 0;

        public static Dictionary<int, DRCPNDrawWordEntry> m_szDict = new Dictionary<int, DRCPNDrawWordEntry>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNDrawWordEntry>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNDrawWordEntry GetCfgData(int id)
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

        public static DRCPNDrawWordEntry GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
