using System.Collections.Generic;

namespace JalveDex
{
    /// <summary>
    /// The element groups a level hands out, whole and by chapter: each group as many times as its
    /// guaranteed and drawable node weights allow (a guarantee counts once, a weight by its size).
    /// </summary>
    public partial class DRCPNFALvlCfg
    {
        public class ChapterInfo
        {
            public int m_nChapterId;
            public int m_nStartDepth;
        }

        public Dictionary<int, int> GetEleGroupInfo(bool bCheckUnlock)
        {
            return CountGroups(0, int.MaxValue);
        }

        public Dictionary<ChapterInfo, Dictionary<int, int>> GetChapterEleGroupInfo(bool bCheckUnlock)
        {
            var szResult = new Dictionary<ChapterInfo, Dictionary<int, int>>();
            foreach (var chapter in m_szChapters)
            {
                szResult.Add(new ChapterInfo { m_nChapterId = chapter[0], m_nStartDepth = chapter[1] }, CountGroups(chapter[1], chapter[2]));
            }
            return szResult;
        }

        /// <summary>
        /// The nodes that can hold the group (a weight other than 0).
        /// </summary>
        public List<DRCPNFANCfg> CanLocalNode(List<DRCPNFANCfg> szNodes, int nGroupId)
        {
            return szNodes.FindAll(node => node.GetEleWeigh(nGroupId) != 0);
        }

        Dictionary<int, int> CountGroups(int nStartDepth, int nEndDepth)
        {
            var szCount = new Dictionary<int, int>();
            foreach (var pNode in DRCPNFANCfg.GetLNData(m_nLvlId).Values)
            {
                if (pNode.m_nDepth < nStartDepth || pNode.m_nDepth > nEndDepth) continue;
                foreach (var group in pNode.m_szEleGroups)
                {
                    if (group[1] == 0) continue;
                    szCount[group[0]] = szCount.GetValueOrDefault(group[0]) + (group[1] < 0 ? 1 : group[1]);
                }
            }
            return szCount;
        }
    }
}
