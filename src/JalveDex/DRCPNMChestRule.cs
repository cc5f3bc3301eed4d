/*
 * Holds one mystery chest rule row and, in a static dictionary, the whole table. Each ParseDataRow
 * call replaces that table, and GetConfig reads it.
 */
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
        public int m_nRefreshTimes = 0;                     // rerolls a chest allows
        public int[] m_szGroup = Array.Empty<int>();        // chest groups: group id, weight, ...

        public static Dictionary<int, DRCPNMChestRule> m_szDict = new Dictionary<int, DRCPNMChestRule>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNMChestRule>(json);
            return true;
        }

        public static DRCPNMChestRule GetConfig(int id)
        {
            // Gives null, not an exception, for an unknown id, so callers must check the result.
            return m_szDict.TryGetValue(id, out var data) ? data : null;
        }
    }
}
