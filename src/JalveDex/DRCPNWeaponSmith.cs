/*
 * Holds weapon-smith rows, each with an enhancement count and an etching cost list, in a static
 * table keyed by m_id. ParseDataRow rebuilds the whole table from JSON text, and GetConfig reads
 * one row at a time.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 武器工匠
    /// </summary>
    [Serializable]
    public class DRCPNWeaponSmith : BasicCfg
    {
        public int m_id = 0;
        public int enHanCementTimes = 0;
        public int[] etching = Array.Empty<int>();	// etching cost by words the weapon holds

        public static Dictionary<int, DRCPNWeaponSmith> m_szDict = new Dictionary<int, DRCPNWeaponSmith>();

        public override int Id => m_id;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNWeaponSmith>(json);
            return true;
        }

        public static DRCPNWeaponSmith GetConfig(int id)
        {
            // An unknown id gives null.
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
