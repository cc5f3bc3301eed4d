/*
 * Stores parameter 0 as an ArmorDamageReduction int state on the target, tagged with the
 * attacker's targetable object and the buff id.
 */
namespace JalveDex.Buff
{
    /// <summary>
    /// 护甲伤害减免 Buff
    /// </summary>
    public class ArmorDamageReductionBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            IntStateValue state = new IntStateValue();
            state.value = m_pData.m_szBuffParameters[0];
            state.m_pOwner = m_pAttackData.m_pTargetableObj;
            state.m_nBuffID = m_pData.m_nBuffID;
            StateHelper.AddComState(m_pTargetData, StateType.ArmorDamageReduction, state);
        }

        public override void OnBuffDelete()
        {
            // Removes the state by type alone, without checking which buff id added it.
            StateHelper.RemoveState(m_pTargetData, StateType.ArmorDamageReduction);
        }
    }
}
