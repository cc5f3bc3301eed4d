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

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNFixTimeSpace GetCfgData(int id)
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

        public static DRCPNFixTimeSpace GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public int RoomCost => m_nRoomCost;
    }
}
