using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 属性上下限
    /// </summary>
    [Serializable]
    public class DRCPNAttrLimit : BasicCfg
    {
        public int m_nAttrID = 0;
        public string m_sName = string.Empty;
        public long m_nDefValue = 0;
        public int m_nAttrType = 0;	// 1 shows the value as it is

        public static Dictionary<int, DRCPNAttrLimit> m_szDict = new Dictionary<int, DRCPNAttrLimit>();

        public override int Id => m_nAttrID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNAttrLimit>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNAttrLimit GetCfgData(int id)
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

        public static DRCPNAttrLimit GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
