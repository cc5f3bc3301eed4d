/*
 * Holds one cost per enhancement level in a static table keyed by the level itself, so a level's
 * cost is a key lookup on m_szDict. ParseDataRow replaces the whole table.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 武器强化消耗
    /// </summary>
    [Serializable]
    public class DRCPNWeaponSmithEnhanceCost : BasicCfg
    {
        public int m_nLevel = 0;
        public int m_nCost = 0;

        public static Dictionary<int, DRCPNWeaponSmithEnhanceCost> m_szDict = new Dictionary<int, DRCPNWeaponSmithEnhanceCost>();

        public override int Id => m_nLevel;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNWeaponSmithEnhanceCost>(json);
            return true;
        }
    }
}
