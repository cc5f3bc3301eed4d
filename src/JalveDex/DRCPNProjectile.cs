using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 弹道
    /// </summary>
    [Serializable]
    public class DRCPNProjectile : BasicCfg
    {
        public int m_nId = 0;
        public int m_EntityId = 0;
        public int maxRange = 0;
        public int maxFlyRange = 0;

        public static Dictionary<int, DRCPNProjectile> m_szDict = new Dictionary<int, DRCPNProjectile>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNProjectile>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNProjectile GetCfgData(int id)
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

        public static DRCPNProjectile GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
