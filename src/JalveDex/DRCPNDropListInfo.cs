/*
 * Loads the drop lists, keyed by m_nId. Each row holds its item entries with counts and weights, a
 * draw count range, a draw mode and quality weights. ParseDataRow replaces the whole static
 * dictionary, and there is no lookup helper.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 掉落列表
    /// </summary>
    [Serializable]
    public class DRCPNDropListInfo : BasicCfg
    {
        public int m_nId = 0;
        public int[][] m_szData = Array.Empty<int[]>();	// [itemId, count, weight, ...]
        public int[] m_count = Array.Empty<int>();	// draw count [min, max]
        public int m_drawType = 0;	// 1 in order, 0 by weight
        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        public int[] m_szQualityWeight = Array.Empty<int>();

        public static Dictionary<int, DRCPNDropListInfo> m_szDict = new Dictionary<int, DRCPNDropListInfo>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNDropListInfo>(json);
            return true;
        }
    }
}
