namespace JalveDex.Buff
{
    /// <summary>
    /// A buff that puts the target in a state while it lasts; the state's value is parameter 0 times the stacks.
    /// The state goes when the last stack of the kind on the target goes.
    /// </summary>
    public abstract class FlagStateBuff : BuffInfo
    {
        protected abstract int State { get; }

        private class HeldState : IntStateValue
        {
            public int m_nHolders;
        }

        public override void OnBuffEffect()
        {
            var state = StateHelper.GetValue(m_pTargetData, State) as HeldState;
            if (state == null)
            {
                state = new HeldState { m_pOwner = m_pAttackData?.m_pTargetableObj, m_nBuffID = m_pData.m_nBuffID };
                StateHelper.AddComState(m_pTargetData, State, state);
            }
            state.value += Param(0);
            state.m_nHolders++;
        }

        public override void OnBuffDelete()
        {
            if (!(StateHelper.GetValue(m_pTargetData, State) is HeldState state)) return;
            state.value -= Param(0) * m_nAdd;
            state.m_nHolders -= m_nAdd;
            if (state.m_nHolders <= 0) StateHelper.RemoveState(m_pTargetData, State);
        }
    }
}
