using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 技能目标
    /// </summary>
    [Serializable]
    public class DRCPNSkillTarget : BasicCfg
    {
        public int m_nTargetId = 0;
        public int m_nOrderType = 0;
        public int m_nExtentHeight = 0;

        public static Dictionary<int, DRCPNSkillTarget> m_szDict = new Dictionary<int, DRCPNSkillTarget>();

        public override int Id => m_nTargetId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSkillTarget>(json);
            return true;
        }

        public static DRCPNSkillTarget GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNSkillTarget Get(int id)
        {
            return GetConfig(id);
        }
    }
}
