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
        public int m_nType = 0;
        public int[] m_szParam = Array.Empty<int>();

        public static Dictionary<int, DRCPNGameAreaTarget> m_szDict = new Dictionary<int, DRCPNGameAreaTarget>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNGameAreaTarget>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNGameAreaTarget GetCfgData(int id)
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

        public static DRCPNGameAreaTarget GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
