/*
 * Loads launcher rows into a static dictionary keyed by id. GetConfig looks them up and gives null
 * for an unknown id, with no fallback row.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 发射器
    /// </summary>
    [Serializable]
    public class DRCPNLauncher : BasicCfg
    {
        public int m_nId = 0;
        public int shootSpeed = 0;	// shots per minute
        public int m_nProjectileId = 0;
        public int m_nType = 0;	// LauncherNormal.LauncherType
        public int[] m_szTypeParam = Array.Empty<int>();
        public int m_nPierceCount = 0;

        public static Dictionary<int, DRCPNLauncher> m_szDict = new Dictionary<int, DRCPNLauncher>();

        public override int Id => m_nId;

        public override bool ParseDataRow(string json)
        {
            // Each load swaps in a new dictionary, so rows from a previous load do not survive.
            m_szDict = JsonU.LoadU<int, DRCPNLauncher>(json);
            return true;
        }

        public static DRCPNLauncher GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
