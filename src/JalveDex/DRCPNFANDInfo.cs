/*
 * Loads per-depth level rows into a static dictionary keyed by row id. The row for a level and
 * depth is found by scanning every row.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 关卡深度信息
    /// </summary>
    [Serializable]
    public class DRCPNFANDInfo : BasicCfg
    {
        public int m_nId = 0;
        public int m_nLvlId = 0;
        public int m_nDepth = 0;
        public int[] m_szAddAttr = Array.Empty<int>();	// monster attributes added at this depth [attr, value, ...]
        public int guaranteeY = 0;
        public int competeCoeff = 0;
        public int maxEventPerRoom = 0;

        public static Dictionary<int, DRCPNFANDInfo> m_szDict = new Dictionary<int, DRCPNFANDInfo>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFANDInfo>(json);
            return true;
        }

        public List<int> GetAddAttr()
        {
            // Returns a new list copied from the array, so callers can change it without touching
            // the loaded row.
            return new List<int>(m_szAddAttr);
        }

        public static DRCPNFANDInfo GetFADInfo(int nLvlId, int nDepth)
        {
            foreach (var info in m_szDict.Values)
            {
                // The first match wins. The result is null when the level has no row for that
                // depth.
                if (info.m_nLvlId == nLvlId && info.m_nDepth == nDepth)
                {
                    return info;
                }
            }
            return null;
        }
    }
}
