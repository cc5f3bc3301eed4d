using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 抽取词条
    /// </summary>
    [Serializable]
    public class DRCPNDrawWordEntry : BasicCfg
    {
        public int m_nId = 0;
        public WordAwardType m_nType = WordAwardType.None;     // kind of words drawn
        public int m_nCount = 3;                                // words offered
        public int m_nWeightLvNum = -1;                         // least weight a word needs; -1: any
        public int[][] m_szQuaRandom = Array.Empty<int[]>();    // per slot: quality, weight, quality, weight...

        public static Dictionary<int, DRCPNDrawWordEntry> m_szDict = new Dictionary<int, DRCPNDrawWordEntry>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNDrawWordEntry>(json);
            return true;
        }
    }
}
