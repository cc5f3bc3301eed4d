/*
 * Loads the level table into a static dictionary keyed by level id. Chapter questions are answered
 * from each level's m_szChapters rows of chapter id, start depth and end depth. Both chapter
 * methods scan those rows in order, return the first match, and give 0 when nothing matches.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 关卡配置
    /// </summary>
    [Serializable]
    public partial class DRCPNFALvlCfg : BasicCfg
    {
        public int m_nLvlId = 0;
        public int m_nLvl = 0;	// level number
        public int m_nShopSId = 0;	// rogue shop scheme
        public int[][] m_szChapters = Array.Empty<int[]>();	// chapters [chapterId, startDepth, endDepth]

        public static Dictionary<int, DRCPNFALvlCfg> m_szDict = new Dictionary<int, DRCPNFALvlCfg>();

        public override int Id => m_nLvlId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFALvlCfg>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNFALvlCfg GetCfgData(int id)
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

        /// <summary>
        /// The chapter holding depth nDepth, 0 when none does.
        /// </summary>
        public int GetDepthChapter(int nDepth)
        {
            foreach (var chapter in m_szChapters)
            {
                // Both bounds are inclusive. With chapters [1,0,4] and [2,5,9], depth 5 gives 2
                // and depth 10 gives 0. If ranges overlap, the earlier row wins.
                if (nDepth >= chapter[1] && nDepth <= chapter[2])
                {
                    return chapter[0];
                }
            }
            return 0;
        }

        public int GetChapterEndDepth(int nChapterId)
        {
            foreach (var chapter in m_szChapters)
            {
                // Takes the end depth of the first row with this chapter id. A result of 0 means
                // either an unknown chapter or a chapter that really ends at depth 0.
                if (chapter[0] == nChapterId)
                {
                    return chapter[2];
                }
            }
            return 0;
        }
    }
}
