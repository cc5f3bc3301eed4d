using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 神秘宝箱组: the words a mystery chest of this group can hold, with their weights.
    /// </summary>
    [Serializable]
    public class DRCPNMChestGroup : BasicCfg
    {
        public int m_nGroupId = 0;
        public int[] m_szWordEntry = Array.Empty<int>();    // word id, weight, ...

        public static Dictionary<int, DRCPNMChestGroup> m_szDict = new Dictionary<int, DRCPNMChestGroup>();

        public override int Id => m_nGroupId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNMChestGroup>(json);
            return true;
        }

        public static DRCPNMChestGroup GetConfig(int id)
        {
            return m_szDict.TryGetValue(id, out var data) ? data : null;
        }
    }
}
