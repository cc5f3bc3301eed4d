using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 神秘宝箱规则
    /// </summary>
    [Serializable]
    public class DRCPNMChestRule : BasicCfg
    {
        public int m_nId = 0;

        public static Dictionary<int, DRCPNMChestRule> m_szDict = new Dictionary<int, DRCPNMChestRule>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNMChestRule>(json);
            return true;
        }
    }
}
