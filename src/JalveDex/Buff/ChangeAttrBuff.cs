namespace JalveDex.Buff
{
    /// <summary>
    /// Changes an attribute while it lasts: parameter 0 the attribute, parameter 1 the value per stack (an
    /// expression on the target or a number). Delete takes back exactly what the stacks added.
    /// </summary>
    public class ChangeAttrBuff : BuffInfo
    {
        private long m_nAdded;

        public override void OnBuffEffect()
        {
            long nValue = GetParamValue(1);
            AddAttr(m_pTargetData, Param(0), nValue);
            m_nAdded += nValue;
        }

        public override void OnBuffDelete()
        {
            AddAttr(m_pTargetData, Param(0), -m_nAdded);
            m_nAdded = 0;
        }

        public static void AddAttr(TargetableObjectData pData, int nAttrID, long nValue)
        {
            var pAttr = pData.m_pAttr;
            pAttr.CoverAttrs(nAttrID, pAttr[nAttrID].m_realValue + nValue);
        }
    }
}
