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
        public int m_nTagType = 0;	// 1 enemy, 2 friend, 3 self, 4 friend but not self, 0 all
        public int m_nShape = 0;	// 0 circle, 1 sector, 2 rectangle
        public int m_nDis = 0;	// range in cm
        public int m_nAngle = 0;	// sector angle in degrees
        public int m_nWidth = 0;	// rectangle width in cm
        public int m_nMaxNum = 0;	// 0: no limit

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
