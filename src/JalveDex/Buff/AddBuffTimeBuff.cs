/*
 * Keeps a flat int list of key/amount pairs, laid out as [key0, amount0, key1, amount1, ...], on
 * the target's COM_ADD_BUFF_TIME state. The key is this buff's first parameter and the amount is
 * its second. OnBuffEffect adds the amount under its key, creating the state or the pair when
 * absent. OnBuffDelete subtracts it again, drops the pair at zero or below, and removes the whole
 * state once the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;
namespace JalveDex.Buff
{
    public class AddBuffTimeBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            if (StateHelper.IsInState(m_pTargetData, ComState.COM_ADD_BUFF_TIME) == 1)
            {
                ListIntStateValue value = StateHelper.GetValue(m_pTargetData, ComState.COM_ADD_BUFF_TIME) as ListIntStateValue;
                int index = FindKeyIndex(value.value, m_pData.m_szBuffParameters[0]);
                if(index >= 0)
                {
                    // The amount for a key sits right after it, so a list [5, 30] with parameters
                    // [5, 10] becomes [5, 40].
                    value.value[index+1] += m_pData.m_szBuffParameters[1];
                }
                else
                {
                    value.value.Add(m_pData.m_szBuffParameters[0]);
                    value.value.Add(m_pData.m_szBuffParameters[1]);
                }
            }
            else
            {
                ListIntStateValue value = new ListIntStateValue();
                value.value = new List<int>();
                value.value.Add(m_pData.m_szBuffParameters[0]);
                value.value.Add(m_pData.m_szBuffParameters[1]);
                StateHelper.AddComState(m_pTargetData, ComState.COM_ADD_BUFF_TIME, value);
            }
        }
        public override void OnBuffDelete()
        {
            if (StateHelper.IsInState(m_pTargetData, ComState.COM_ADD_BUFF_TIME) != 1)
            {
                return;
            }
            ListIntStateValue value = StateHelper.GetValue(m_pTargetData, ComState.COM_ADD_BUFF_TIME) as ListIntStateValue;
            int index = FindKeyIndex(value.value, m_pData.m_szBuffParameters[0]);
            if(index >= 0)
            {
                // The amount is subtracted m_nAdd times when that is positive, otherwise once; [5,
                // 40] with amount 10 and m_nAdd 3 leaves [5, 10], while m_nAdd 4 removes the pair.
                int count = m_nAdd > 0 ? m_nAdd : 1;
                value.value[index + 1] -= m_pData.m_szBuffParameters[1] * count;
                if(value.value[index+1] <= 0 )
                {
                    // The amount is removed before its key so that index still points at the key
                    // when it is removed.
                    value.value.RemoveAt(index + 1);
                    value.value.RemoveAt(index);
                }
            }
            if (value.value.Count < 1)
            {
                StateHelper.RemoveState(m_pTargetData, ComState.COM_ADD_BUFF_TIME);
            }
        }
        private int FindKeyIndex(List<int> list, int key)
        {
            // Only even positions are tested as keys, so an amount equal to a key never matches,
            // and a trailing unpaired element is skipped.
            for (int i = 0; i + 1 < list.Count; i += 2)
            {
                if (list[i] == key)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
