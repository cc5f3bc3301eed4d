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

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNWeaponSmithEnhanceCost GetCfgData(int id)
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

        public static DRCPNWeaponSmithEnhanceCost GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
