/*
 * Loads wave sets into a static dictionary keyed by id, where each set lists one monster pool per
 * wave. AllMonster walks from the set to its pools, then to their groups, then to the monster
 * rows. It skips any pool or group missing from its table.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 波次集合
    /// </summary>
    [Serializable]
    public class DRCPNFAMWInfo : BasicCfg
    {
        public int m_nId = 0;
        public string m_sName = string.Empty;
        public int[] m_szMWInfo = Array.Empty<int>();	// monster pool (DRCPNFAMPool) of each wave

        public static Dictionary<int, DRCPNFAMWInfo> m_szDict = new Dictionary<int, DRCPNFAMWInfo>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFAMWInfo>(json);
            return true;
        }

        /// <summary>
        /// Gives null for an unknown id; there is no fallback row here.
        /// </summary>
        public static DRCPNFAMWInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Every monster id any wave's pool can give.
        /// </summary>
        public List<int> AllMonster()
        {
            var ids = new List<int>();
            foreach (int nPoolId in m_szMWInfo)
            {
                if (!DRCPNFAMPool.m_szDict.TryGetValue(nPoolId, out var pool)) continue;
                foreach (var group in pool.m_szGroups)
                {
                    var info = DRCPNFAMGInfo.GetFAMGroup(group[0]);
                    if (info == null) continue;
                    foreach (var monster in info.m_szMonsters)
                    {
                        // Keeps first-seen order and drops repeats with a list search, so a
                        // monster found in two pools appears once. The cost grows with the square
                        // of the number of distinct ids.
                        if (!ids.Contains(monster[0])) ids.Add(monster[0]);
                    }
                }
            }
            return ids;
        }
    }
}
