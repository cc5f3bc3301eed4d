using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 抽取词条
    /// </summary>
    [Serializable]
    public class DRCPNDrawWordEntry : BasicCfg
    {
        public int m_nId = 0;
        public int m_nType = 0;

        public static Dictionary<int, DRCPNDrawWordEntry> m_szDict = new Dictionary<int, DRCPNDrawWordEntry>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNDrawWordEntry>(json);
            return true;
        }
    }
}
