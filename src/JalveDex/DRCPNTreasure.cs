/*
 * Holds chest config rows in one static table keyed by chest id, which ParseDataRow rebuilds from
 * JSON text.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 宝箱
    /// </summary>
    [Serializable]
    public class DRCPNTreasure : BasicCfg
    {
        public int m_nTreasureID = 0;
        public int m_nEntityId = 0;

        public static Dictionary<int, DRCPNTreasure> m_szDict = new Dictionary<int, DRCPNTreasure>();

        public override int Id => m_nTreasureID;

        public override bool ParseDataRow(string json)
        {
            // Replaces the table rather than merging, so only the latest text's rows remain.
            m_szDict = JsonU.LoadU<int, DRCPNTreasure>(json);
            return true;
        }
    }
}
