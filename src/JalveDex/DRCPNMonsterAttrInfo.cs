/*
 * Holds one monster attribute row and the static table of all rows that ParseDataRow replaces. The
 * class has no lookup method, so readers go to m_szDict directly.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 怪物属性
    /// </summary>
    [Serializable]
    public class DRCPNMonsterAttrInfo : BasicCfg
    {
        public int m_nAttrID = 0;
        public int[] m_szAttr = Array.Empty<int>();	// [attr, value, ...]
        public int m_nAIPhaseCD = 0;	// seconds between AI phase switches

        public static Dictionary<int, DRCPNMonsterAttrInfo> m_szDict = new Dictionary<int, DRCPNMonsterAttrInfo>();

        public override int Id => m_nAttrID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNMonsterAttrInfo>(json);
            return true;
        }

        public int GetAIPhaseCooldownSeconds()
        {
            return m_nAIPhaseCD;
        }
    }
}
