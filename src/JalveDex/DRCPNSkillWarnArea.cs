using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 技能预警区域
    /// </summary>
    [Serializable]
    public class DRCPNSkillWarnArea : BasicCfg
    {
        public int m_nId = 0;
        public int m_nWarnType = 0;
        public int[] m_szWarnTypeParam = Array.Empty<int>();
        public int[] m_szExtraParam = Array.Empty<int>();

        public static Dictionary<int, DRCPNSkillWarnArea> m_szDict = new Dictionary<int, DRCPNSkillWarnArea>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSkillWarnArea>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNSkillWarnArea GetCfgData(int id)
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

        public static DRCPNSkillWarnArea GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
