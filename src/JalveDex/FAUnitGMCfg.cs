using System;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// A game mode entry of the dungeon run: its template (TPId) and how many times a room may be
    /// played again.
    /// </summary>
    [Serializable]
    public abstract class FAUnitGMCfg : BasicCfg
    {
        public int m_nId = 0;
        public int m_nTPId = 0;
        public int m_nReChangeTimes = 0;

        public override int Id => m_nId;

        public int TPId => m_nTPId;
    }
}
