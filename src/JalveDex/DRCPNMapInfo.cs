/*
 * Holds one map row (name, map type, asset path) and the static table of all rows. ParseDataRow
 * replaces the table, and GetConfig returns a row or null. Scene rows reach these through their
 * m_nMapID.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 地图信息
    /// </summary>
    [Serializable]
    public class DRCPNMapInfo : BasicCfg
    {
        public int m_nMapID = 0;
        public string m_sName = string.Empty;
        public int m_nMapType = 0;
        public string AssetPath = string.Empty;	// map prefab under Assets/Scenes/GamePlay

        public static Dictionary<int, DRCPNMapInfo> m_szDict = new Dictionary<int, DRCPNMapInfo>();

        public override int Id => m_nMapID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNMapInfo>(json);
            return true;
        }

        public static DRCPNMapInfo GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }
    }
}
