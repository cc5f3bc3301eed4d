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
        public int m_nCmdType = 0;
        public int[] m_szActionList = Array.Empty<int>();	// actions run when the skill is cast
        public int m_nCD = 0;	// cooldown in ms
        public bool m_bLock = false;	// the caster is busy until the skill ends

        public static Dictionary<int, DRCPNSkill> m_szDict = new Dictionary<int, DRCPNSkill>();

        public override int Id => m_nSkillID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSkill>(json);
            return true;
        }
    }
}
