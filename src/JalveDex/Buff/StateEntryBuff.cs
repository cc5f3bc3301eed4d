using System.Linq;

namespace JalveDex.Buff
{
    /// <summary>
    /// A buff that changes what a skill, weapon or projectile does: each stack adds the row's parameters as one
    /// entry to the target's state of its kind (StateHelper.GetEntries/SumEntry), which that code reads; delete
    /// takes the buff's entries away again.
    /// </summary>
    public abstract class StateEntryBuff : BuffInfo
    {
        protected abstract int State { get; }

        public override void OnBuffEffect()
        {
            var state = StateHelper.GetValue(m_pTargetData, State) as EntryStateValue;
            if (state == null)
            {
                state = new EntryStateValue { m_pOwner = m_pAttackData?.m_pTargetableObj, m_nBuffID = m_pData.m_nBuffID };
                StateHelper.AddComState(m_pTargetData, State, state);
            }
            state.value.Add(m_pData.m_szBuffParameters.ToArray());
        }

        public override void OnBuffDelete()
        {
            if (!(StateHelper.GetValue(m_pTargetData, State) is EntryStateValue state)) return;
            for (int n = 0; n < m_nAdd; n++)
            {
                int i = state.value.FindIndex(entry => entry.SequenceEqual(m_pData.m_szBuffParameters));
                if (i < 0) break;
                state.value.RemoveAt(i);
            }
            if (state.value.Count == 0) StateHelper.RemoveState(m_pTargetData, State);
        }
    }
}
