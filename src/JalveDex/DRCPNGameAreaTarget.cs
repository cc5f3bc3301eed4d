/*
 * Loads the area target table, whose rows carry only an id, into a static dictionary keyed by that
 * id. There is no lookup beyond the public dictionary.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 区域目标
    /// </summary>
    [Serializable]
    public class DRCPNGameAreaTarget : BasicCfg
    {
        public int m_nId = 0;

        public static Dictionary<int, DRCPNGameAreaTarget> m_szDict = new Dictionary<int, DRCPNGameAreaTarget>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNGameAreaTarget>(json);
            return true;
        }
    }
}
