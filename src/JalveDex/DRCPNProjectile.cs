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
        public int maxRange = 0;	// metres, as SkillActionProjectileCount reads it (speed is in cm)
        public int maxFlyRange = 0;	// metres
        public int speed = 0;	// flight speed in cm per second

        public static Dictionary<int, DRCPNProjectile> m_szDict = new Dictionary<int, DRCPNProjectile>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNProjectile>(json);
            return true;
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
