/*
 * Holds one patrol path row, with its path type and a list of position arrays, and the static
 * table of all rows that ParseDataRow replaces. The class offers no lookup, so readers use
 * m_szDict.
 */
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
    }
}
