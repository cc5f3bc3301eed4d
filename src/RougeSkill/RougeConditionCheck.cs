/*
 * Decides whether a word entry may unlock within a given RougeObjectPool. Its configured
 * prerequisite groups must be met, and a core word with star data above level one also needs its
 * previous star's entry to be effective in that pool. Conditions are int[][] groups combined as OR
 * of AND: a group passes when every id maps to an entry with m_nEffectiveNum of at least 1.
 */
using System;
using JalveDex;

namespace RougeSkill
{
    public static class RougeConditionCheck
    {
        // 1、检查前置词条是否解锁
        public static bool UnlockCheck(WordEntryData pData, RougeObjectPool pObjectPool)
        {
            if (pData == null || pData.m_pWordEntryCfg == null)
                return false;

            if (pObjectPool == null)
                return false;

            // Entries are looked up in the passed pool, and a null or empty condition list passes
            // here.
            if (!WordEntryCheck(pData.m_pWordEntryCfg.m_szPreWordEntry, (id) => pObjectPool.GetWordEntryData(id)))
                return false;
            
            return WordGroupStarCheck(pData, pObjectPool);
        }
        
        /// <summary>
        /// Same star rules as RougeAwardData's candidate check, but the predecessor is looked up in
        /// the given pool.
        /// </summary>
        private static bool WordGroupStarCheck(WordEntryData pData, RougeObjectPool pObjectPool)
        {
            if (pData.m_pWordEntryCfg.m_nType != WordAwardType.Core)
                return true;

            int nStarLevel;
            int nStarGroupId;
            int nPreWordEntryId;
            if (!DRCPNWordGroup.TryGetWordStarData(pData.m_nWordEntryId, out nStarLevel, out nStarGroupId, out nPreWordEntryId))
                return true;

            if (nStarLevel <= 1 || nPreWordEntryId <= 0)
                return true;

            WordEntryData pPreWordEntryData = pObjectPool.GetWordEntryData(nPreWordEntryId);
            return pPreWordEntryData != null && pPreWordEntryData.m_nEffectiveNum > 0;
        }

        /// <summary>
        /// 检查词条解锁条件
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="getWordEntry"></param>
        public static bool WordEntryCheck(int[][] condition, Func<int, WordEntryData> getWordEntry)
        {
            //检查解锁词条条件是否达成
            if (condition == null || condition.Length < 1 || getWordEntry == null)
                return true;
            
            // Any single group suffices. Example: [[1,2],[3]] passes if 1 and 2 are both
            // effective, or if 3 is.
            for (int i = 0; i < condition.Length; i++)
            {
                if (GetAndValue(condition[i], getWordEntry))
                    return true;
            }
        
            return false;
        }

        private static bool GetAndValue(int[] condition, Func<int, WordEntryData> getWordEntry)
        {
            // An empty or null group counts as met, so a condition holding one always passes.
            if (condition == null || condition.Length < 1)
                return true;
        
            for (int i = 0; i < condition.Length; i++)
            {
                WordEntryData entryInfo = getWordEntry(condition[i]);
                if (entryInfo == null || entryInfo.m_nEffectiveNum < 1)
                    return false;
            }

            return true;
        }

        
        
        
        

        /// <summary>
        /// True when the id appears in any group, whatever that entry's effect state.
        /// </summary>
        public static bool CheckWrodIsPreWordEntry(int[][] condition, int nWordID)
        {
            //检查解锁词条条件是否达成
            if (condition == null)
                return false;

            for (int i = 0; i < condition.Length; i++)
            {
                for (int j = 0; j < condition[i].Length; j++)
                {
                    if (condition[i][j] == nWordID)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
