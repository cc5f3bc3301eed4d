using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 巡逻路径
    /// </summary>
    [Serializable]
    public class DRCPNPatrolPath : BasicCfg
    {
        public int m_nPathID = 0;
        public int m_nPathType = 0;
        public int m_nFindPosRandom = 0;
        public float[][] m_szPosData = Array.Empty<float[]>();

        public static Dictionary<int, DRCPNPatrolPath> m_szDict = new Dictionary<int, DRCPNPatrolPath>();

        public override int Id => m_nPathID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNPatrolPath>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNPatrolPath GetCfgData(int id)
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

        public static DRCPNPatrolPath GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
