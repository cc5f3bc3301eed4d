/*
 * Loads the bomb table, keyed by m_nBobmID, into a public static dictionary. The class offers no
 * lookup helper, so it has no fallback row for an unknown id.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 爆炸
    /// </summary>
    [Serializable]
    public class DRCPNBomb : BasicCfg
    {
        public int m_nBobmID = 0;
        public int m_nWait = 0;
        public int m_nDamageScope = 0;
        public int m_nImmuno = 0;

        public static Dictionary<int, DRCPNBomb> m_szDict = new Dictionary<int, DRCPNBomb>();

        public override int Id => m_nBobmID;

        public override bool ParseDataRow(string json)
        {
            // The dictionary is replaced whole, so rows from an earlier load drop out.
            m_szDict = JsonU.LoadU<int, DRCPNBomb>(json);
            return true;
        }
    }
}
