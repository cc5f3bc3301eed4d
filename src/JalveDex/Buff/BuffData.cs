using System;

namespace JalveDex
{
    /// <summary>
    /// One buff's settings, copied from its Buff row so that a buff instance can change its own copy.
    /// </summary>
    public class BuffData
    {
        public int m_nBuffID;
        public BuffType m_nType;
        public int[] m_szBuffParameters = Array.Empty<int>();
        public string[] m_keywords = Array.Empty<string>();
        /// <summary>Duration in ms; 0 or less lasts until the buff is deleted.</summary>
        public int m_nTime;
        /// <summary>Effect interval in ms; 0 applies the effect once.</summary>
        public int m_nInterval;
        /// <summary>Highest stack count; 0 or less means 1.</summary>
        public int m_nMaxAdd = 1;
        public int m_nBuffGroup;
        public int m_nNoReuseEffID;

        public int Id => m_nBuffID;

        public BuffData(DRCPNBuff pCfg)
        {
            m_nBuffID = pCfg.m_nBuffID;
            m_nType = pCfg.m_nType;
            m_szBuffParameters = pCfg.m_szBuffParameters ?? Array.Empty<int>();
            m_keywords = pCfg.m_keywords ?? Array.Empty<string>();
            m_nTime = pCfg.m_nTime;
            m_nInterval = pCfg.m_nInterval;
            m_nMaxAdd = pCfg.m_nMaxAdd;
            m_nBuffGroup = pCfg.m_nBuffGroup;
            m_nNoReuseEffID = pCfg.m_nNoReuseEffID;
        }
    }
}
