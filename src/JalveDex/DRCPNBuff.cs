using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// BUFF
    /// </summary>
    [Serializable]
    public class DRCPNBuff : BasicCfg
    {
        public int m_nBuffID = 0;
        public BuffType m_nType = BuffType.None;
        public int[] m_szBuffParameters = Array.Empty<int>();
        public string[] m_keywords = Array.Empty<string>();
        /// <summary>Duration in ms (0: until deleted), effect interval in ms (0: once), highest stack count.</summary>
        public int m_nTime = 0;
        public int m_nInterval = 0;
        public int m_nMaxAdd = 1;
        public int m_nBuffGroup = 0;
        public int m_nNoReuseEffID = 0;

        public static Dictionary<int, DRCPNBuff> m_szDict = new Dictionary<int, DRCPNBuff>();

        public override int Id => m_nBuffID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNBuff>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNBuff GetCfgData(int id)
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
    }
}
