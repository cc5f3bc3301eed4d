namespace JalveDex.Buff
{
    /// <summary>
    /// Gives the target the abnormal states of its parameters (AbnormalState rows), from the buff's giver; delete
    /// ends those states.
    /// </summary>
    public class FightStateBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            foreach (int nStateID in m_pData.m_szBuffParameters)
            {
                AbnormalStateMgr.Inst.AddState(nStateID, m_pAttackData, m_pTargetData);
            }
        }

        public override void OnBuffDelete()
        {
            AbnormalStateMgr.Inst.DelState(m_pData.m_szBuffParameters, m_pTargetData);
        }
    }
}
