/*
 * Holds word-scheme rows in a static table keyed by id. Each row gives a word count, a weight and
 * blue, purple and orange word counts. The static lookup returns the schemes that give a word
 * count, optionally only those with a minimum number of words of one quality.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 武器词条方案
    /// </summary>
    [Serializable]
    public class DRCPNWeaponLexicon : BasicCfg
    {
        public int m_nId = 0;
        public int m_nWordNum = 0;
        public int m_nWeight = 0;
        public int m_nBlue = 0;
        public int m_nPurple = 0;
        public int m_nOrange = 0;

        public static Dictionary<int, DRCPNWeaponLexicon> m_szDict = new Dictionary<int, DRCPNWeaponLexicon>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNWeaponLexicon>(json);
            return true;
        }

        /// <summary>
        /// The schemes giving nWordNum words; with nPityQua set, only those with at least nPityCount
        /// words of that quality (3 blue, 4 purple, 6 orange).
        /// </summary>
        public static List<DRCPNWeaponLexicon> GetDatasByWordNum(int nWordNum, int nPityQua = 0, int nPityCount = 0)
        {
            var datas = new List<DRCPNWeaponLexicon>();
            foreach (var data in m_szDict.Values)
            {
                if (data.m_nWordNum != nWordNum) continue;
                // For example, nWordNum 3, nPityQua 4 and nPityCount 2 keep rows with three words
                // and m_nPurple of at least 2. An unlisted quality such as 5 counts as 0, so rows
                // pass only when nPityCount is 0 or less.
                if (nPityQua > 0 && data.GetQuaCount(nPityQua) < nPityCount) continue;
                datas.Add(data);
            }
            // The result is an empty list, not null, when nothing matches.
            return datas;
        }

        private int GetQuaCount(int nQua)
        {
            switch (nQua)
            {
                case 3: return m_nBlue;
                case 4: return m_nPurple;
                case 6: return m_nOrange;
                default: return 0;
            }
        }
    }
}
