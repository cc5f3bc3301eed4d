/*
 * Keeps a list state of resisted damage kinds on the target. Each effect appends the parameters,
 * creating the list when it is absent. Delete removes one copy of each kind per m_nAdd and drops
 * the state once the list is empty.
 */
namespace JalveDex.Buff
{
    /// <summary>
    /// The target resists the damage kinds (DamageType) of its parameters while it lasts.
    /// </summary>
    public class ImmuneAttrBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            var state = StateHelper.GetValue(m_pTargetData, StateType.ImmuneAttr) as ListIntStateValue;
            if (state == null)
            {
                state = new ListIntStateValue { value = new System.Collections.Generic.List<int>(), m_nBuffID = m_pData.m_nBuffID };
                StateHelper.AddComState(m_pTargetData, StateType.ImmuneAttr, state);
            }
            // Duplicates stay, so a kind given by two buffs remains in the list until both have
            // removed their copies.
            state.value.AddRange(m_pData.m_szBuffParameters);
        }

        public override void OnBuffDelete()
        {
            if (!(StateHelper.GetValue(m_pTargetData, StateType.ImmuneAttr) is ListIntStateValue state)) return;
            for (int n = 0; n < m_nAdd; n++)
            {
                // List.Remove takes only the first match, so each pass removes one copy per kind,
                // and a kind that is missing is skipped.
                foreach (int nType in m_pData.m_szBuffParameters) state.value.Remove(nType);
            }
            if (state.value.Count == 0) StateHelper.RemoveState(m_pTargetData, StateType.ImmuneAttr);
        }
    }
}
