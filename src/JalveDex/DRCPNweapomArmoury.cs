using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 武器库: the armoury an NPC keeps, and what taking a weapon from it costs
    /// (m_szConsume: currency id, amount, ...).
    /// </summary>
    [Serializable]
    public class DRCPNweapomArmoury : BasicCfg
    {
        public int m_nID = 0;
        public int m_nNpcId = 0;
        public int[] m_szConsume = Array.Empty<int>();

        public static Dictionary<int, DRCPNweapomArmoury> m_szDict = new Dictionary<int, DRCPNweapomArmoury>();

        public override int Id => m_nID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNweapomArmoury>(json);
            return true;
        }
    }
}
