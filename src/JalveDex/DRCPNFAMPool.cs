using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 怪物组合池
    /// </summary>
    [Serializable]
    public class DRCPNFAMPool : BasicCfg
    {
        public int m_nPoolId = 0;
        public int[][] m_szGroups = Array.Empty<int[]>();	// [monster group id, weight]

        public static Dictionary<int, DRCPNFAMPool> m_szDict = new Dictionary<int, DRCPNFAMPool>();

        public override int Id => m_nPoolId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFAMPool>(json);
            return true;
        }

        /// <summary>
        /// A group of pool nPoolId, drawn by weight; null when the pool or the group is missing.
        /// </summary>
        public static DRCPNFAMGInfo GetFAGByPId(int nPoolId)
        {
            if (!m_szDict.TryGetValue(nPoolId, out var pool) || pool.m_szGroups.Length == 0) return null;
            int nTotal = 0;
            foreach (var group in pool.m_szGroups) nTotal += group[1];
            int nRand = UnityEngine.Random.Range(0, nTotal);
            foreach (var group in pool.m_szGroups)
            {
                if (nRand < group[1]) return DRCPNFAMGInfo.GetFAMGroup(group[0]);
                nRand -= group[1];
            }
            return DRCPNFAMGInfo.GetFAMGroup(pool.m_szGroups[0][0]);
        }
    }
}
