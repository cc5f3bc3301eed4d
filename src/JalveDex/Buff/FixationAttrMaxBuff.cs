namespace JalveDex.Buff
{
    /// <summary>
    /// Holds an attribute's maximum at the value it has when the buff comes: parameter 0 the attribute. Delete
    /// writes -1, the no-cap value, as AttributeClampMaxBuff does.
    /// </summary>
    public class FixationAttrMaxBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            var pItem = m_pTargetData.m_pAttr[Param(0)];
            pItem.m_maxValue = pItem.m_realValue;
        }

        public override void OnBuffDelete()
        {
            m_pTargetData.m_pAttr[Param(0)].m_maxValue = -1;
        }
    }
}
