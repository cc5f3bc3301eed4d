/*
 * Holds one weapon choice row listing the weapon ids offered, and the static table of all rows.
 * ParseDataRow replaces that table, and GetConfig returns a row or null for an unknown id.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 选择武器
    /// </summary>
    [Serializable]
    public class DRCPNSelectWeapon : BasicCfg
    {
        public int m_nId = 0;
        public int[] m_szWeaponId = Array.Empty<int>();    // the weapons offered

        public static Dictionary<int, DRCPNSelectWeapon> m_szDict = new Dictionary<int, DRCPNSelectWeapon>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSelectWeapon>(json);
            return true;
        }

        public static DRCPNSelectWeapon GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
