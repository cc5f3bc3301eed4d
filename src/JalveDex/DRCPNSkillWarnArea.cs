/*
 * Holds one skill warning area row, with its warning type parameters and extra parameters, and the
 * static table of all rows that ParseDataRow replaces. The class has no lookup method.
 */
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
        public int[] m_szWarnTypeParam = Array.Empty<int>();
        public int[] m_szExtraParam = Array.Empty<int>();

        public static Dictionary<int, DRCPNSkillWarnArea> m_szDict = new Dictionary<int, DRCPNSkillWarnArea>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSkillWarnArea>(json);
            return true;
        }
    }
}
