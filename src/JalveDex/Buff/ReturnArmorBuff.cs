namespace JalveDex.Buff
{
    /// <summary>
    /// Restores armor: parameter 0 (an expression or a number) in ten-thousandths of max armor, never past max.
    /// </summary>
    public class ReturnArmorBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            var pAttr = m_pTargetData.m_pAttr;
            long nAdd = GetParamValue(0) * pAttr.m_nMaxArmor / 10000;
            if (nAdd <= 0) return;
            pAttr.m_nArmor = System.Math.Min(pAttr.m_nMaxArmor, pAttr.m_nArmor + nAdd);
        }
    }
}
