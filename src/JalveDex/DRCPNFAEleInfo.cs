/*
 * Keeps the element table in a static dictionary keyed by element id. Elements can be looked up by
 * id, with or without the row 1000 fallback, or by the pair of element type and type-table row.
 * GetEleId and SaveProcess(int, int) share Find, a linear scan over every row, so both resolve a
 * pair to the same element.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 元素
    /// </summary>
    [Serializable]
    public class DRCPNFAEleInfo : BasicCfg
    {
        public int m_nEleId = 0;
        public int m_nEType = 0;
        public int m_nEleEffId = 0;	// row of the type table
        public int m_nDealySec = 0;
        public int[] m_szCustomData = Array.Empty<int>();
        public string m_sName = string.Empty;
        public int m_nGIShowSec = 0;
        public bool m_bSaveProcess = false;	// its progress is kept in the save

        public static Dictionary<int, DRCPNFAEleInfo> m_szDict = new Dictionary<int, DRCPNFAEleInfo>();

        public override int Id => m_nEleId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFAEleInfo>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNFAEleInfo GetCfgData(int id)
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

        public static DRCPNFAEleInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNFAEleInfo GetEleInfo(int nEleId)
        {
            // Same as GetConfig, so there is no fallback to row 1000.
            return GetConfig(nEleId);
        }

        public bool SaveProcess()
        {
            return m_bSaveProcess;
        }

        /// <summary>
        /// The element of type nEType whose own row is nEleEffId, 0 when none.
        /// </summary>
        public static int GetEleId(int nEType, int nEleEffId)
        {
            return Find(nEType, nEleEffId)?.Id ?? 0;
        }

        public static bool SaveProcess(int nEType, int nEleEffId)
        {
            // A missing row reads as false, which is the same answer as an existing row with
            // m_bSaveProcess off.
            return Find(nEType, nEleEffId)?.m_bSaveProcess ?? false;
        }

        /// <summary>
        /// Returns the first match in the dictionary's enumeration. If two rows share a type and
        /// row, only the one enumerated first is ever seen, so those pairs should stay unique.
        /// </summary>
        private static DRCPNFAEleInfo Find(int nEType, int nEleEffId)
        {
            foreach (var info in m_szDict.Values)
            {
                if (info.m_nEType == nEType && info.m_nEleEffId == nEleEffId) return info;
            }
            return null;
        }
    }
}
