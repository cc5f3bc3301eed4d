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

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNMonsterAttrInfo GetCfgData(int id)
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

        public static DRCPNMonsterAttrInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public int GetAIPhaseCooldownSeconds()
        {
            return m_nAIPhaseCD;
        }
    }
}
