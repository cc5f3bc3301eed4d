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
        public int[] m_szWeapons = Array.Empty<int>();

        public static Dictionary<int, DRCPNSelectWeapon> m_szDict = new Dictionary<int, DRCPNSelectWeapon>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSelectWeapon>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNSelectWeapon GetCfgData(int id)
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
