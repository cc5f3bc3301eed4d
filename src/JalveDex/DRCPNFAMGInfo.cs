/*
 * Loads monster group definitions into a static dictionary keyed by group id, and reads a group's
 * monster rows and extra drop weights. GetMonserInfo hands out copies of the rows, GetMAmount adds
 * up the count column, and GetMonsterWeight looks up one monster's weight.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 怪物组合
    /// </summary>
    [Serializable]
    public class DRCPNFAMGInfo : BasicCfg
    {
        public int m_nGroupId = 0;
        public int[][] m_szMonsters = Array.Empty<int[]>();	// [monsterId, count, delayMs, pointId, moduleId]
        public int[][] m_szMWeight = Array.Empty<int[]>();	// extra drop weight [monsterId, weight]

        public static Dictionary<int, DRCPNFAMGInfo> m_szDict = new Dictionary<int, DRCPNFAMGInfo>();

        public override int Id => m_nGroupId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFAMGInfo>(json);
            return true;
        }

        public static DRCPNFAMGInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNFAMGInfo GetFAMGroup(int nGroupId)
        {
            return GetConfig(nGroupId);
        }

        public List<List<int>> GetMonserInfo()
        {
            var rows = new List<List<int>>();
            foreach (var monster in m_szMonsters)
            {
                // Each row is copied into a new list, so changes to the result do not reach
                // m_szMonsters.
                rows.Add(new List<int>(monster));
            }
            return rows;
        }

        public int GetMAmount()
        {
            int nAmount = 0;
            foreach (var monster in m_szMonsters)
            {
                // Sums column 1 only. Rows [101,3,...] and [102,2,...] give 5, and an empty group
                // gives 0.
                nAmount += monster[1];
            }
            return nAmount;
        }

        /// <summary>
        /// A monster with no weight row weighs 1.
        /// </summary>
        public int GetMonsterWeight(int nMonsterId)
        {
            foreach (var weight in m_szMWeight)
            {
                // An explicit weight of 0 is returned as 0, unlike a monster with no row, which
                // gets 1.
                if (weight[0] == nMonsterId) return weight[1];
            }
            return 1;
        }
    }
}
