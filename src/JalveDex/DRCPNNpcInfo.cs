/*
 * Holds one NPC row, with its entity and its service ids, and the static table of all rows that
 * ParseDataRow replaces. Two lookups read that table: GetCfgData falls back to a default row,
 * while GetConfig does not and gives null.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// NPC
    /// </summary>
    [Serializable]
    public class DRCPNNpcInfo : BasicCfg
    {
        public int m_nNpcId = 0;
        public int m_nEntityId = 0;
        public int[] m_szNpcSvr = Array.Empty<int>();	// services (DRCPNNpcService)

        public static Dictionary<int, DRCPNNpcInfo> m_szDict = new Dictionary<int, DRCPNNpcInfo>();

        public override int Id => m_nNpcId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNNpcInfo>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNNpcInfo GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            // Reuses data as the out target. For a missing id 42 with row 1000 present, row 1000
            // comes back.
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNNpcInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
