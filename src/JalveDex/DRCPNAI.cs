/*
 * Holds the monster AI table. ParseDataRow swaps in a new static dictionary keyed by m_nKey, then
 * builds each row's m_AIUseSkillDict from its skill list so skills can be looked up by id.
 * GetConfig returns null for an unknown id and has no fallback row. The phase fields set when an
 * AI changes phase and which buffs go with the change.
 */
using System;
using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// 怪物AI
    /// </summary>
    [Serializable]
    public class DRCPNAI : BasicCfg
    {
        public int m_nKey = 0;
        public string m_sBehaviorTree = string.Empty;
        public int m_nSkillTargetId = 0;
        public int m_nIsMove = 0;
        public int[] m_szSkill_ID_List = Array.Empty<int>();
        public int m_nPhaseEnterSkillID = 0;
        public int[] m_szPhaseEnterCond = Array.Empty<int>();	// [hp %, armor %]
        public int[] m_szPhaseEnterCond2 = Array.Empty<int>();
        public int m_nPhaseLockHp = 0;
        public int m_nPhaseSwitchType = 0;
        public int[] m_szPhaseSwitchBuff = Array.Empty<int>();
        public int m_nDelPhaseSwitchBuff = 0;
        public float m_fAttackMinDis = 0;	// the band a skill is cast in, in metres (0: the AI's default)
        public float m_fAttackMaxDis = 0;

        public static Dictionary<int, DRCPNAI> m_szDict = new Dictionary<int, DRCPNAI>();

        public override int Id => m_nKey;

        /// <summary>
        /// Replaces the whole table, then builds each row's lookups.
        /// </summary>
        public override bool ParseDataRow(string json)
        {
            // The table is replaced, not merged, so any row missing from this json is gone
            // afterwards.
            m_szDict = JsonU.LoadU<int, DRCPNAI>(json);
            foreach (var row in m_szDict.Values)
            {
                // m_AIUseSkillDict is NonSerialized, so it is filled here for each row after
                // loading.
                row.OnAfterDeserialize();
            }
            return true;
        }

        public static DRCPNAI GetConfig(int id)
        {
            if (m_szDict.TryGetValue(id, out var data))
            {
                return data;
            }
            return null;
        }

        /// <summary>
        /// The AI's skills, by skill id, built from m_szSkill_ID_List after loading.
        /// </summary>
        [NonSerialized]
        public Dictionary<int, int> m_AIUseSkillDict = new Dictionary<int, int>();

        public int[] GetPhaseSwitchBuffList()
        {
            return m_szPhaseSwitchBuff;
        }

        public bool ShouldDelPhaseSwitchBuffOnEnd()
        {
            // Any non-zero value counts as true, 2 as well as 1.
            return m_nDelPhaseSwitchBuff != 0;
        }

        private void OnAfterDeserialize()
        {
            // Clearing first means a second call holds only the current list, with no ids left
            // over from an earlier one. Duplicate ids collapse into one key, each valued 0: the
            // list [101, 102, 101] gives the keys 101 and 102.
            m_AIUseSkillDict.Clear();
            foreach (int nSkillId in m_szSkill_ID_List)
            {
                m_AIUseSkillDict[nSkillId] = 0;
            }
        }
    }
}
