using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 技能
    /// </summary>
    [Serializable]
    public class DRCPNSkill : BasicCfg
    {
        public int m_nSkillID = 0;
        public string m_sName = string.Empty;
        public int m_nCmdType = 0;
        public int[] m_szActionList = Array.Empty<int>();	// skill actions (DRCPNSkillAction) in order
        public int m_nCD = 0;
        public int m_nTargetId = 0;

        public static Dictionary<int, DRCPNSkill> m_szDict = new Dictionary<int, DRCPNSkill>();

        public override int Id => m_nSkillID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSkill>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNSkill GetCfgData(int id)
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

        public static DRCPNSkill GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
