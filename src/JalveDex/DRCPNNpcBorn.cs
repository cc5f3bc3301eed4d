/*
 * Holds one NPC spawn row, tying an NPC to a scene and its possible born points, and the static
 * table of all rows that ParseDataRow replaces.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// NPC出生
    /// </summary>
    [Serializable]
    public class DRCPNNpcBorn : BasicCfg
    {
        public int m_nBornId = 0;
        public int m_nNpcId = 0;
        public int m_nSceneId = 0;
        public float[] m_szPos = Array.Empty<float>();	// born points [x, y, z, rot, weight, ...]
        /// <summary>
        /// Unlike the other arrays, these four start as null, so a reader cannot assume an empty
        /// array.
        /// </summary>
        public int[] m_szBornTask = null;
        public int[] m_szDestoryTask = null;
        public int[] m_nUsePartnerID = null;
        public int[] m_nUnusePartnerID = null;

        public static Dictionary<int, DRCPNNpcBorn> m_szDict = new Dictionary<int, DRCPNNpcBorn>();

        public override int Id => m_nBornId;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNNpcBorn>(json);
            return true;
        }
    }
}
