using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// RogueLite战斗元素
    /// </summary>
    [Serializable]
    public class DRCPNFAEleRPFight : BasicCfg
    {
        public int m_nId = 0;
        public int m_nType = 0;
        public int[][] m_szMGroups = Array.Empty<int[]>();	// waves [monster group, delay sec]
        public int m_nMaxAmount = 0;
        public int m_nReLoaclSec = 0;
        public int m_nCMISec = 0;
        public float m_fRLDis = 0f;
        public float m_fDisRadius = 0f;

        public PointValid PointValid = new PointValid();	// how far from the centre its spawn points lie
        public static Dictionary<int, DRCPNFAEleRPFight> m_szDict = new Dictionary<int, DRCPNFAEleRPFight>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFAEleRPFight>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNFAEleRPFight GetCfgData(int id)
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

        public int TotalMWaves()
        {
            return m_szMGroups.Length;
        }

        /// <summary>
        /// The monster group of wave nIndex (from 0), null past the last.
        /// </summary>
        public DRCPNFAMGInfo GetMGInfo(int nIndex)
        {
            if (nIndex < 0 || nIndex >= m_szMGroups.Length) return null;
            return DRCPNFAMGInfo.GetFAMGroup(m_szMGroups[nIndex][0]);
        }

        public int GetMGDealSec(int nIndex)
        {
            if (nIndex < 0 || nIndex >= m_szMGroups.Length || m_szMGroups[nIndex].Length < 2) return 0;
            return m_szMGroups[nIndex][1];
        }
    }
}
