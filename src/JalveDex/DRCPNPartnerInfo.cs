using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 伙伴
    /// </summary>
    [Serializable]
    public class DRCPNPartnerInfo : BasicCfg
    {
        public int m_nPartnerID = 0;
        public int m_nModel = 0;

        public static Dictionary<int, DRCPNPartnerInfo> m_szDict = new Dictionary<int, DRCPNPartnerInfo>();

        public override int Id => m_nPartnerID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNPartnerInfo>(json);
            return true;
        }
    }
}
