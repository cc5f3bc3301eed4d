/*
 * Holds the room event table in a static dictionary keyed by event id, which ParseDataRow replaces
 * as a whole on each load. It offers two lookups: GetCfgData falls back to row 1000, and GetConfig
 * does not.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 房间事件
    /// </summary>
    [Serializable]
    public class DRCPNFAEleEvt : BasicCfg
    {
        public int m_nEvtId = 0;
        public int m_nType = 0;
        public int[] m_szEffData = Array.Empty<int>();	// for the wave events: the monster group
        public int notUseCT = 0;
        public string m_sTaskName = string.Empty;
        public int[] extraSkills = Array.Empty<int>();

        /// <summary>
        /// Every instance shares this dictionary. Each ParseDataRow call assigns a new one rather
        /// than adding to it, so rows from an earlier load are dropped.
        /// </summary>
        public static Dictionary<int, DRCPNFAEleEvt> m_szDict = new Dictionary<int, DRCPNFAEleEvt>();

        public override int Id => m_nEvtId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFAEleEvt>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNFAEleEvt GetCfgData(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            if (m_szDict.TryGetValue(1000, out data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNFAEleEvt GetConfig(int id)
        {
            // Unlike GetCfgData, an unknown id gives null with no fallback, so a caller can tell a
            // missing event apart from row 1000.
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public const int EVT_WAVE_REPLACE_MONST = 1;

        public const int EVT_WAVE_MORE_MONST = 2;
    }
}
