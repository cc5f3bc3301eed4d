using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 限时空间: a game mode entry (FAUnitGMCfg) with its level and boss-room energy cost.
    /// </summary>
    [Serializable]
    public class DRCPNFixTimeSpace : FAUnitGMCfg
    {
        public int m_nNLvlId = 0;	// the level (DRCPNFALvlCfg) this space runs
        public int m_szBossNum = 0;	// boss rooms of a run
        public int m_nRoomCost = 0;

        public static Dictionary<int, DRCPNFixTimeSpace> m_szDict = new Dictionary<int, DRCPNFixTimeSpace>();

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFixTimeSpace>(json);
            return true;
        }

        public int RoomCost => m_nRoomCost;
    }
}
