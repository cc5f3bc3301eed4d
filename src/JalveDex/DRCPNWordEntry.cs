using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 词条
    /// </summary>
    [Serializable]
    public class DRCPNWordEntry : BasicCfg
    {
        public int m_nWordEntryId = 0;
        public int m_nQuality = 0;
        public int m_nType = 0;

        public static Dictionary<int, DRCPNWordEntry> m_szDict = new Dictionary<int, DRCPNWordEntry>();

        public override int Id => m_nWordEntryId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNWordEntry>(json);
            return true;
        }

        public static DRCPNWordEntry GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNWordEntry GetWordEntryCfg(int nWordEntryId)
        {
            return GetConfig(nWordEntryId);
        }
    }
}
