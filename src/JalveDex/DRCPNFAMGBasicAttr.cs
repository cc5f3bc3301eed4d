/*
 * Loads per-monster attribute rows for monster groups into a static dictionary keyed by row id.
 * GetAddAttr finds the row for a group and monster by scanning every row.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 怪物组合基础属性
    /// </summary>
    [Serializable]
    public class DRCPNFAMGBasicAttr : BasicCfg
    {
        public int m_nId = 0;
        public int m_nGroupId = 0;
        public int m_nMonsterId = 0;
        public int[] m_szAttr = Array.Empty<int>();	// [attr, value, ...]

        public static Dictionary<int, DRCPNFAMGBasicAttr> m_szDict = new Dictionary<int, DRCPNFAMGBasicAttr>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFAMGBasicAttr>(json);
            return true;
        }

        /// <summary>
        /// The attributes monster nMonsterId gets in group nGroupId; null when none are set.
        /// </summary>
        public static int[] GetAddAttr(int nGroupId, int nMonsterId)
        {
            foreach (var attr in m_szDict.Values)
            {
                if (attr.m_nGroupId == nGroupId && attr.m_nMonsterId == nMonsterId)
                {
                    // Returns the row's own array rather than a copy, so a caller that writes to
                    // it changes the loaded table. If several rows share the group and monster
                    // pair, the first one found wins.
                    return attr.m_szAttr;
                }
            }
            return null;
        }
    }
}
