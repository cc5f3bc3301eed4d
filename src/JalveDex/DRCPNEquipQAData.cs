using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 装备品质
    /// </summary>
    [Serializable]
    public class DRCPNEquipQAData : BasicCfg
    {
        public int m_nQaLevel = 0;
        public int[][] m_szCmbEquipList = Array.Empty<int[]>();
        public int[][] m_szCmbPosList = Array.Empty<int[]>();

        public static Dictionary<int, DRCPNEquipQAData> m_szDict = new Dictionary<int, DRCPNEquipQAData>();

        public override int Id => m_nQaLevel;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNEquipQAData>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNEquipQAData GetCfgData(int id)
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

        public static DRCPNEquipQAData GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
