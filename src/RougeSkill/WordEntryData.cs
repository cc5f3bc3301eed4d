using System.Collections.Generic;
using JalveDex;

namespace RougeSkill
{
    /// <summary>
    /// One rogue word of one owner: how many more times it can be taken (m_nCurRepeatCount), how many of
    /// those are held by open offers (m_nReservedNum) and how many times it is in effect.
    /// </summary>
    public class WordEntryData
    {
        public Character m_pOwner;
        public int m_nWordEntryId;
        public DRCPNWordEntry m_pWordEntryCfg;
        public int m_nAwardType;
        public int m_nWeight;
        public int m_nEffectiveNum;
        public bool m_bIsConsumed;
        public int m_nBaseRepeatCount;
        public int m_nCurRepeatCount;
        public int m_nReservedNum;
        public int m_nliupaiId;
        public int m_nScoreValue;
        public bool m_bFromDiscardDrop;
        public List<int[]> m_szDiscardRuntimeComEffData = new List<int[]>();
        public List<RougeRuntimeWordPool> m_szRougeRuntimeWordPool = new List<RougeRuntimeWordPool>();

        public WordEntryData(Character owner)
        {
            m_pOwner = owner;
        }

        public WordEntryData(int id, Character owner)
        {
            m_pOwner = owner;
            SetWordEntryId(id);
        }

        public void SetWordEntryId(int id)
        {
            m_nWordEntryId = id;
            m_pWordEntryCfg = DRCPNWordEntry.GetConfig(id);
            if (m_pWordEntryCfg == null)
                return;
            m_nAwardType = (int)m_pWordEntryCfg.m_nType;
            m_nWeight = m_pWordEntryCfg.m_nWeight;
            m_nBaseRepeatCount = m_pWordEntryCfg.m_nRepeatCount;
            m_nCurRepeatCount = m_nBaseRepeatCount;
            m_nliupaiId = m_pWordEntryCfg.m_nLiuPaiId;
            m_nScoreValue = m_pWordEntryCfg.m_nScoreValue;
        }

        /// <summary>Taken once: one use fewer left (RougeMgr counts the copies in effect).</summary>
        public void OnCastNum()
        {
            if (m_nCurRepeatCount > 0)
                m_nCurRepeatCount--;
        }

        public void UpdateReservedCount(int num)
        {
            m_nReservedNum = System.Math.Max(0, m_nReservedNum + num);
        }

        /// <summary>True while a use is left that no open offer holds.</summary>
        public bool CheckHaveCount()
        {
            return m_nCurRepeatCount - m_nReservedNum > 0;
        }

        /// <summary>A word limited to some heroes is only offered to those heroes.</summary>
        public bool IsCheckCanLuckyByType(PartnerData pData)
        {
            var heroes = m_pWordEntryCfg?.m_szOwnerHeroID;
            if (heroes == null || heroes.Length == 0)
                return true;
            return System.Array.IndexOf(heroes, pData.m_nCfgID) >= 0;
        }

        public void ClearDiscardRuntimeComEffData()
        {
            m_szDiscardRuntimeComEffData.Clear();
        }

        public void AddDiscardRuntimeComEffData(int effId, int value, int extra)
        {
            m_szDiscardRuntimeComEffData.Add(new[] { effId, value, extra });
        }
    }

    /// <summary>A word pool of a run, pointing at the object pool its words come from.</summary>
    public class RougeRuntimeWordPool
    {
        public RougeObjectPool m_pRougeObjectPool;
    }

    /// <summary>Higher quality first, then lower id.</summary>
    public class WordEntryComparer : IComparer<WordEntryData>
    {
        public int Compare(WordEntryData x, WordEntryData y)
        {
            int qx = x?.m_pWordEntryCfg?.m_nQuality ?? 0;
            int qy = y?.m_pWordEntryCfg?.m_nQuality ?? 0;
            if (qx != qy)
                return qy.CompareTo(qx);
            return (x?.m_nWordEntryId ?? 0).CompareTo(y?.m_nWordEntryId ?? 0);
        }
    }

    /// <summary>Heavier weight first, then lower id.</summary>
    public class WordEntryWeightComparer : IComparer<WordEntryData>
    {
        public int Compare(WordEntryData x, WordEntryData y)
        {
            int wx = x?.m_nWeight ?? 0;
            int wy = y?.m_nWeight ?? 0;
            if (wx != wy)
                return wy.CompareTo(wx);
            return (x?.m_nWordEntryId ?? 0).CompareTo(y?.m_nWordEntryId ?? 0);
        }
    }
}
