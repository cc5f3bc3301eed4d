/*
 * Loads the monster attribute boost table into a static dictionary keyed by id, where each row is
 * a flat list of attribute and value pairs. Rows are looked up with a fallback to row 1000.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 怪物属性提升元素
    /// </summary>
    [Serializable]
    public class DRCPNFAEleIncMAttr : BasicCfg
    {
        public int m_nId = 0;
        public int[] m_szAttr = Array.Empty<int>();	// [attr, value, ...]

        public static Dictionary<int, DRCPNFAEleIncMAttr> m_szDict = new Dictionary<int, DRCPNFAEleIncMAttr>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            // Assigns a fresh dictionary, so any reference taken earlier to the old m_szDict still
            // sees the previous rows.
            m_szDict = JsonU.LoadU<int, DRCPNFAEleIncMAttr>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNFAEleIncMAttr GetCfgData(int id)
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
    }
}
