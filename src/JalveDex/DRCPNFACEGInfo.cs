/*
 * Loads the chapter element groups, keyed by m_nGroupId. Each group names an element type and the
 * point types its elements stand on. There are two lookups that differ only on a miss: GetCfgData
 * falls back to row 1000, while GetConfig returns null.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 章节元素组
    /// </summary>
    [Serializable]
    public class DRCPNFACEGInfo : BasicCfg
    {
        public int m_nGroupId = 0;
        public int m_nEType = 0;	// element type, DRCPNFAEleTypeInfo
        public int[] m_szPTypes = Array.Empty<int>();	// point types the group's elements stand on

        public static Dictionary<int, DRCPNFACEGInfo> m_szDict = new Dictionary<int, DRCPNFACEGInfo>();

        public override int Id => m_nGroupId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFACEGInfo>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNFACEGInfo GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            // With rows 5 and 1000 loaded, GetCfgData(7) returns row 1000 while GetConfig(7)
            // returns null. If row 1000 is also absent, both return null.
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// There is no fallback row here, so a missing id always gives null.
        /// </summary>
        public static DRCPNFACEGInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
