/*
 * Holds one partner skill display row, keyed through Id by its skill id, with its button behaviour
 * ids, and the static table of all rows that ParseDataRow replaces. GetConfig gives the row for a
 * skill or null.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 伙伴技能展示
    /// </summary>
    [Serializable]
    public class DRCPNPartnerSkillShow : BasicCfg
    {
        public int m_nSkillId = 0;
        public int[] m_szButtonBehaviourId = Array.Empty<int>();
        public int n_nTargetId = 0;

        public static Dictionary<int, DRCPNPartnerSkillShow> m_szDict = new Dictionary<int, DRCPNPartnerSkillShow>();

        public override int Id => m_nSkillId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNPartnerSkillShow>(json);
            return true;
        }

        public static DRCPNPartnerSkillShow GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
