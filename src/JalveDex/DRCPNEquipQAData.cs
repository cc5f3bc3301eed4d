/*
 * Loads the equipment quality rows, keyed by m_nQA. Each row holds a quality level and jagged
 * lists of equipment and slot combinations. GetConfig returns null for an unknown quality, with no
 * fallback row.
 */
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
        public int m_nQA = 0;
        public int m_nQaLevel = 0;
        /// <summary>
        /// Both lists start as empty jagged arrays rather than null.
        /// </summary>
        public int[][] m_szCmbEquipList = Array.Empty<int[]>();
        public int[][] m_szCmbPosList = Array.Empty<int[]>();

        public static Dictionary<int, DRCPNEquipQAData> m_szDict = new Dictionary<int, DRCPNEquipQAData>();

        public override int Id => m_nQA;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNEquipQAData>(json);
            return true;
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
