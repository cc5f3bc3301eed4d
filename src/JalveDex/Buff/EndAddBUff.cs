namespace JalveDex.Buff
{
    /// <summary>
    /// When it ends, gives the target the buffs of its parameters, from the same giver.
    /// </summary>
    public class EndAddBUff : BuffInfo
    {
        public override void OnBuffDelete()
        {
            if (TrueSync.BattleCtrl.checkIfDead(m_pTargetData)) return;
            BuffMgr.Inst.AddBuff(m_pData.m_szBuffParameters, m_pTargetData, m_pAttackData, new int[] { BuffFromType.BUFF_FROM_BUFF, m_pData.m_nBuffID, sourceUniqueID });
        }
    }
}
