using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 场景(房间)配置
    /// </summary>
    [Serializable]
    public class DRCPNScene : BasicCfg
    {
        public int m_nSceneID = 0;
        public int m_nGameMode = 0;
        public int m_nMapID = 0;
        public int m_nRType = 0;	// room type, picks the node's wave set
        public string m_sScnCfg = string.Empty;	// scene-config prefab name
        public int m_nOutEId = 0;
        public int m_nSMapOEId = 0;
        public int m_nSThemeOEId = 0;
        public int[] m_szBXGAIds = Array.Empty<int>();
        public int[] m_szGATIDs = Array.Empty<int>();
        public int[] m_szLinkScn = Array.Empty<int>();
        public int[] m_szForceCEffWaves = Array.Empty<int>();	// waves whose monsters always play the create effect
        public float[][] m_szInPos = Array.Empty<float[]>();	// entrances [x,y,z,yaw]

        public static Dictionary<int, DRCPNScene> m_szDict = new Dictionary<int, DRCPNScene>();

        public override int Id => m_nSceneID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNScene>(json);
            return true;
        }

        /// <summary>
        /// Unknown ids fall back to row 1000, then null.
        /// </summary>
        public static DRCPNScene GetCfgData(int id)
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

        public static DRCPNScene GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public int MapId => m_nMapID;

        public string MapName => GetMpaInfo()?.m_sName ?? string.Empty;

        public int MapTypeId => GetMpaInfo()?.m_nMapType ?? 0;

        public DRCPNMapInfo GetMpaInfo()
        {
            return DRCPNMapInfo.GetConfig(m_nMapID);
        }

        public string GetScnCfgPath()
        {
            return string.Format("Assets/Prefabs/SceneCfg/{0}.prefab", m_sScnCfg);
        }

        public bool IsLinkScn(int nSceneId)
        {
            return Array.IndexOf(m_szLinkScn, nSceneId) >= 0;
        }

        public bool ForcePlayCreateEff(int nWave)
        {
            return Array.IndexOf(m_szForceCEffWaves, nWave) >= 0;
        }

        /// <summary>
        /// The exit NPC towards the next room: the one for the same (or a linked) map, for the same
        /// map theme, or the main exit.
        /// </summary>
        public int GetACAsset(bool bSameMap, bool bSameMapType, bool bLinkMap)
        {
            if (bSameMap || bLinkMap) return m_nSMapOEId;
            return bSameMapType ? m_nSThemeOEId : m_nOutEId;
        }

        /// <summary>
        /// Entrance nIndex as [x,y,z,yaw]; nIndex is set to -1 when the scene has none.
        /// </summary>
        public UnityEngine.Vector4 GetCfgIn(ref int nIndex)
        {
            if (m_szInPos.Length == 0)
            {
                nIndex = -1;
                return UnityEngine.Vector4.zero;
            }
            if (nIndex < 0 || nIndex >= m_szInPos.Length) nIndex = 0;
            float[] p = m_szInPos[nIndex];
            return new UnityEngine.Vector4(p[0], p[1], p[2], p.Length > 3 ? p[3] : 0f);
        }
    }
}
