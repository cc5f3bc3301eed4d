/*
 * Loads the drop modules, keyed by m_nDropID. Each module names its drop lists, its fixed items
 * and the interval between piles. GetConfig and GetDropModelInfo do the same lookup and return
 * null for an unknown id, with no fallback row.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 掉落模块
    /// </summary>
    [Serializable]
    public class DRCPNDropModuleInfo : BasicCfg
    {
        public int m_nDropID = 0;
        public int m_nQa = 0;
        public List<int[]> m_szList = new List<int[]>();	// [drop list id, ...]
        public int[] m_szGuDingItem = Array.Empty<int>();	// fixed drops [itemId, count, ...]
        public int m_nShowCfgID = 0;
        public int m_nDropInterval = 0;	// ms between piles

        public static Dictionary<int, DRCPNDropModuleInfo> m_szDict = new Dictionary<int, DRCPNDropModuleInfo>();

        public override int Id => m_nDropID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNDropModuleInfo>(json);
            return true;
        }

        public static DRCPNDropModuleInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNDropModuleInfo GetDropModelInfo(int nDropID)
        {
            // This only forwards to GetConfig, so an unknown nDropID gives null.
            return GetConfig(nDropID);
        }

        public int GetDropInterval()
        {
            // The value is in milliseconds and stays 0 unless the row sets it.
            return m_nDropInterval;
        }
    }
}
