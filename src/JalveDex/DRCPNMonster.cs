/*
 * Holds one monster row and the static table of all rows, which each ParseDataRow call replaces.
 * GetConfig gives a row or null, and GetRandomOrder picks one of the monster's spawn point orders.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 怪物
    /// </summary>
    [Serializable]
    public class DRCPNMonster : BasicCfg
    {
        public int m_nMonsterID = 0;
        public int m_nType = 0;
        public int m_nAIID = 0;
        public int m_nAttrID = 0;	// DRCPNMonsterAttrInfo
        public int[] m_szPOrder = Array.Empty<int>();	// spawn point orders it may take
        public int[] m_szPhaseAIList = Array.Empty<int>();	// a boss's AI rows, one per phase (empty: one phase, m_nAIID)
        public bool ClearWhenChangeRoom = false;

        public static Dictionary<int, DRCPNMonster> m_szDict = new Dictionary<int, DRCPNMonster>();

        public override int Id => m_nMonsterID;

        public override bool ParseDataRow(string json)
        {
            m_szDict = JsonU.LoadU<int, DRCPNMonster>(json);
            return true;
        }

        public static DRCPNMonster GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        public int GetRandomOrder()
        {
            if (m_szPOrder.Length == 0) return 0;
            // Range with int bounds excludes the upper bound, so the index stays inside the array.
            // With [3, 5], each order comes back half the time.
            return m_szPOrder[UnityEngine.Random.Range(0, m_szPOrder.Length)];
        }
    }
}
