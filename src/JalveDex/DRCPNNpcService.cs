/*
 * Holds one NPC service row, typed by m_nTypeID, and the static table of all rows, which each
 * ParseDataRow call replaces. GetCfgData substitutes row 1000 for an unknown id, while GetConfig
 * returns null, so the caller picks whether a missing service should fall back.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// NPC服务
    /// </summary>
    [Serializable]
    public class DRCPNNpcService : BasicCfg
    {
        public int m_nSvrId = 0;
        public int m_nTypeID = 0;	// NpcSvrType
        public int[] m_szRedType = Array.Empty<int>();
        public int[] m_szNewType = Array.Empty<int>();

        public static Dictionary<int, DRCPNNpcService> m_szDict = new Dictionary<int, DRCPNNpcService>();

        public override int Id => m_nSvrId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNNpcService>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNNpcService GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            // Reached only when id is absent. If row 1000 is missing too, null comes back.
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNNpcService GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
