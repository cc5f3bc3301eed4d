namespace JalveDex.Buff
{
    /// <summary>
    /// Turns part of one attribute into another: parameter 0 the attribute read, 1 the attribute raised, 2 the
    /// share in ten-thousandths per stack. Delete takes back what was added.
    /// </summary>
    public class ConvertAttrBuff : BuffInfo
    {
        private long m_nAdded;

        public override void OnBuffEffect()
        {
            long nValue = m_pTargetData.m_pAttr[Param(0)].m_realValue * Param(2) / 10000;
            ChangeAttrBuff.AddAttr(m_pTargetData, Param(1), nValue);
            m_nAdded += nValue;
        }

        public override void OnBuffDelete()
        {
            ChangeAttrBuff.AddAttr(m_pTargetData, Param(1), -m_nAdded);
            m_nAdded = 0;
        }
    }
}
