/*
 * Holds the per-wave monster bonus rows of a game mode template and depth, all kept in one static
 * table that ParseDataRow replaces. Lookups scan that table by id, by template, depth and wave, or
 * for every wave of one depth sorted by wave number. GetRandomWordNum draws a weapon word count
 * from m_szWordNum by weight, and the other part of this class hands that count to each spawned
 * monster.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 波次怪物属性加成
    /// </summary>
    [Serializable]
    public partial class DRCPNMGBAttAddCfg : BasicCfg
    {
        public int m_nId = 0;
        public int m_nTPId = 0;	// game mode template
        public int m_nDepth = 0;
        public int m_nWave = 0;
        public int[] m_szAttrInfo = Array.Empty<int>();	// wave bonus [attr, value, ...]
        public int m_nLogicMLvl = 0;
        public int m_nMonsterLvl = 0;
        public int m_nPCreateEff = 0;
        public int m_nWeaponLvl = 0;
        public int[][] m_szWordNum = Array.Empty<int[]>();	// word count of dropped weapons [count, weight]

        public static Dictionary<int, DRCPNMGBAttAddCfg> m_szDict = new Dictionary<int, DRCPNMGBAttAddCfg>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNMGBAttAddCfg>(json);
            return true;
        }

        public static DRCPNMGBAttAddCfg GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public static DRCPNMGBAttAddCfg GetCfg(int nTPId, int nDepth, int nWave)
        {
            // Scans every row in turn. If several rows share template, depth and wave, the one the
            // enumeration reaches first is returned.
            foreach (var cfg in m_szDict.Values)
            {
                if (cfg.m_nTPId == nTPId && cfg.m_nDepth == nDepth && cfg.m_nWave == nWave)
                {
                    return cfg;
                }
            }
            return null;
        }

        /// <summary>
        /// The waves of depth nDepth, in wave order.
        /// </summary>
        public static List<DRCPNMGBAttAddCfg> GetWaveCfgs(int nTPId, int nDepth)
        {
            var cfgs = new List<DRCPNMGBAttAddCfg>();
            foreach (var cfg in m_szDict.Values)
            {
                if (cfg.m_nTPId == nTPId && cfg.m_nDepth == nDepth)
                {
                    cfgs.Add(cfg);
                }
            }
            // List.Sort is not stable, so rows with the same wave number can come back in either
            // order.
            cfgs.Sort((a, b) => a.m_nWave.CompareTo(b.m_nWave));
            return cfgs;
        }

        public static DRCPNFAEleEvt GetEleEvtDirect(int nEvtId)
        {
            return DRCPNFAEleEvt.GetConfig(nEvtId);
        }

        /// <summary>
        /// A word count drawn by weight; 0 when none is set.
        /// </summary>
        public int GetRandomWordNum()
        {
            int nTotal = 0;
            foreach (var num in m_szWordNum) nTotal += num[1];
            // An empty m_szWordNum or all-zero weights gives 0 with no draw.
            if (nTotal <= 0) return 0;
            // With [[1, 60], [2, 40]] the total is 100 and the draw is 0 to 99. A draw of 75 is
            // not below 60, drops to 15, and is below 40, so the result is 2.
            int nRand = UnityEngine.Random.Range(0, nTotal);
            foreach (var num in m_szWordNum)
            {
                if (nRand < num[1]) return num[0];
                nRand -= num[1];
            }
            return 0;
        }
    }
}
