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
        public int m_nCount = 0;
        public int m_nRange = 0;
        public int m_nExtentHeight = 0;

        public static Dictionary<int, DRCPNSkillTarget> m_szDict = new Dictionary<int, DRCPNSkillTarget>();

        public override int Id => m_nTargetId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNSkillTarget>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNSkillTarget GetCfgData(int id)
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
