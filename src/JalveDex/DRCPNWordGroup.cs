using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 词条升星组
    /// </summary>
    [Serializable]
    public class DRCPNWordGroup : BasicCfg
    {
        public int m_nGroupId = 0;
        public int[] m_szWordEntry = Array.Empty<int>();	// the group's words, one a star level

        public static Dictionary<int, DRCPNWordGroup> m_szDict = new Dictionary<int, DRCPNWordGroup>();

        public override int Id => m_nGroupId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNWordGroup>(json);
            return true;
        }

        /// <summary>
        /// Word nWordEntryId's star level (from 1) in its group, and the word one star below (0 for
        /// the first).
        /// </summary>
        public static bool TryGetWordStarData(int nWordEntryId, out int nStarLevel, out int nStarGroupId, out int nPreWordEntryId)
        {
            foreach (var group in m_szDict.Values)
            {
                int nIndex = Array.IndexOf(group.m_szWordEntry, nWordEntryId);
                if (nIndex < 0) continue;
                nStarLevel = nIndex + 1;
                nStarGroupId = group.Id;
                nPreWordEntryId = nIndex > 0 ? group.m_szWordEntry[nIndex - 1] : 0;
                return true;
            }
            nStarLevel = 0;
            nStarGroupId = 0;
            nPreWordEntryId = 0;
            return false;
        }
    }
}
