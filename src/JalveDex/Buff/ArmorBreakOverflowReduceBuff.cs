/*
 * Keeps one shared ArmorBreakOverflowReduce state on the target as a flat int list of pairs. Each
 * pair holds a configured value followed by the id of the buff that added it. Applying creates the
 * state if it is absent, drops any earlier pair from the same buff id, and appends a new pair.
 * Deleting drops that buff id's pairs and removes the state once no complete pair remains.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalveDex.Buff
{
    public class ArmorBreakOverflowReduceBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            if (m_pData?.m_szBuffParameters == null || m_pData.m_szBuffParameters.Length < 1)
            {
                Debug.LogError($"ArmorBreakOverflowReduceBuff config error. buffId={m_pData?.m_nBuffID ?? 0}");
                return;
            }

            // Owner, source and buff id are set only when the state is first created. Later buffs
            // reuse the existing state and only add pairs.
            var state = StateHelper.GetValue(m_pTargetData, StateType.ArmorBreakOverflowReduce) as ListIntStateValue;
            if (state == null || state.value == null)
            {
                state = new ListIntStateValue();
                state.value = new List<int>();
                state.m_pOwner = m_pAttackData?.m_pTargetableObj;
                state.FromType = m_nFrom;
                state.FromData = m_nFromID;
                state.m_nBuffID = m_pData.m_nBuffID;
                StateHelper.AddComState(m_pTargetData, StateType.ArmorBreakOverflowReduce, state);
            }

            // Replacing rather than appending keeps one pair per buff id, so reapplying the same
            // buff does not stack its value.
            RemoveSource(state.value, m_pData.m_nBuffID);
            state.value.Add(m_pData.m_szBuffParameters[0]);
            state.value.Add(m_pData.m_nBuffID);
        }

        public override void OnBuffDelete()
        {
            ListIntStateValue state = StateHelper.GetValue(m_pTargetData, StateType.ArmorBreakOverflowReduce) as ListIntStateValue;
            if (state?.value == null)
                return;

            RemoveSource(state.value, m_pData.m_nBuffID);
            // Fewer than two entries means no complete pair is left.
            if (state.value.Count < 2)
            {
                StateHelper.RemoveState(m_pTargetData, StateType.ArmorBreakOverflowReduce);
            }
        }

        private static void RemoveSource(List<int> values, int sourceBuffId)
        {
            // Removal needs whole pairs. An odd length makes this return without removing
            // anything.
            if (values.Count % 2 != 0)
            {
                Debug.LogError($"ArmorBreakOverflowReduceBuff state count invalid. sourceBuffId={sourceBuffId}, count={values.Count}");
                return;
            }

            // Walking pairs from the end keeps the indices still to be checked valid after
            // RemoveRange. For example, [5,7,3,9] with id 7 removes indices 0 and 1, leaving
            // [3,9].
            for (int i = values.Count - 2; i >= 0; i -= 2)
            {
                if (values[i + 1] != sourceBuffId)
                    continue;

                values.RemoveRange(i, 2);
            }
        }
    }
}
