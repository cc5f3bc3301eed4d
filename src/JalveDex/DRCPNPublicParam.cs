using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 公共参数: one row, read as m_pPublicParam.
    /// </summary>
    [Serializable]
    public class DRCPNPublicParam : BasicCfg
    {
        public int m_nId = 0;
        public int m_nRookieLevel = 0;	// the fix-time space of the rookie run
        public int weapon_Maximum = 0;
        public int[] m_szExtraWordEntryNum = Array.Empty<int>();	// weights of 0, 1, 2... extra words

        public static Dictionary<int, DRCPNPublicParam> m_szDict = new Dictionary<int, DRCPNPublicParam>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNPublicParam>(json);
            foreach (var row in m_szDict.Values)
            {
                m_pPublicParam = row;
                break;
            }
            return true;
        }

        /// <summary>
        /// The table's first row; an empty table leaves the defaults.
        /// </summary>
        public static DRCPNPublicParam m_pPublicParam = new DRCPNPublicParam();
    }
}
