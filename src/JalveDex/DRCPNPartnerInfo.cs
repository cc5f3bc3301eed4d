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
        public int m_nExitDropIndex = 0;	// drop group of the partner's exits and encounter wins
        public int[] m_nWPGroupID = System.Array.Empty<int>();	// weapons of the partner's own group (the smith leaves them alone)

        public static Dictionary<int, DRCPNPartnerInfo> m_szDict = new Dictionary<int, DRCPNPartnerInfo>();

        public override int Id => m_nPartnerID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNPartnerInfo>(json);
            return true;
        }
    }
}
