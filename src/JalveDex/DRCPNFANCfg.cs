using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 关卡节点: one room node of a level, its depth, type and the nodes after it.
    /// </summary>
    [Serializable]
    public partial class DRCPNFANCfg : BasicCfg
    {
        public int m_nNodeId = 0;
        public int m_nLvlId = 0;
        public int m_nDepth = 0;
        public int m_nTypeIndex = 0;	// node type, FightBoss for a boss room
        public List<int[]> m_szNextInfo = new List<int[]>();	// next nodes [nodeId, exit index, note]
        public int[][] m_szMWaves = Array.Empty<int[]>();	// wave sets by room type [rType, FAMWInfo id]
        public int[][] m_szEleGroups = Array.Empty<int[]>();	// element groups [groupId, amount]
        public List<int> m_szEvtWaveIndices = new List<int>();
        public int m_nDropId = 0;
        public int m_nBXDropId = 0;	// reward box drop, 0 for none
        public bool m_bSameMapType = false;
        public bool m_bDifferentMapType = false;
        public bool m_bUnlockFirst = false;
        public int m_nAliveCGId = 0;
        public int m_nAliveCTGId = 0;
        public int m_nAliveGulidId = 0;
        public int m_nDropCTGId = 0;
        public int m_nEvtCount = 0;
        public int m_nEvtEGId = 0;
        public int m_nExCTGId = 0;
        public int m_nMExDropId = 0;
        public int m_nMPFType = 0;
        public int m_nSCTGID = 0;

        public static Dictionary<int, DRCPNFANCfg> m_szDict = new Dictionary<int, DRCPNFANCfg>();

        public override int Id => m_nNodeId;

        /// <summary>
        /// Replaces the whole table, then builds each row's lookups.
        /// </summary>
        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNFANCfg>(json);
            foreach (var row in m_szDict.Values)
            {
                row.OnAfterDeserialize();
            }
            return true;
        }

        public static DRCPNFANCfg GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public const int FightBoss = 2;

        /// <summary>
        /// The node's element groups by group id, built from m_szEleGroups after loading.
        /// </summary>
        [NonSerialized]
        public Dictionary<int, int> EleGroups = new Dictionary<int, int>();

        public bool IsBossNote()
        {
            return m_nTypeIndex == FightBoss;
        }

        public bool HaveBX()
        {
            return m_nBXDropId > 0;
        }

        public DRCPNFAMWInfo GetFAMWaves(int nRType)
        {
            foreach (var info in m_szMWaves)
            {
                if (info[0] == nRType)
                {
                    return DRCPNFAMWInfo.GetConfig(info[1]);
                }
            }
            return null;
        }

        /// <summary>
        /// Every node of level nLvlId, by node id.
        /// </summary>
        public static Dictionary<int, DRCPNFANCfg> GetLNData(int nLvlId)
        {
            var nodes = new Dictionary<int, DRCPNFANCfg>();
            foreach (var node in m_szDict.Values)
            {
                if (node.m_nLvlId == nLvlId)
                {
                    nodes.Add(node.Id, node);
                }
            }
            return nodes;
        }

        private void OnAfterDeserialize()
        {
            EleGroups.Clear();
            foreach (var group in m_szEleGroups)
            {
                EleGroups[group[0]] = group[1];
            }
        }
    }
}
