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
        public WordAwardType m_nType = WordAwardType.None;
        public int m_nLevel = 0;                                // level bucket of the store's draws
        public int m_nWeight = 0;                               // draw weight
        public int m_nRepeatCount = 1;                          // times the word can be taken in a run
        public int m_nLiuPaiId = 0;
        public int m_nScoreValue = 0;
        public int[][] m_szPreWordEntry = Array.Empty<int[]>(); // prerequisite groups (any group, all of it)
        public int[] m_szOwnerHeroID = Array.Empty<int>();      // heroes it is offered to; empty: all
        public int[] m_szAttr = Array.Empty<int>();             // attribute pairs it gives the owner
        public int[] m_szComEff = Array.Empty<int>();           // run effect pairs (WordEntryComEffMgr ids)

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
