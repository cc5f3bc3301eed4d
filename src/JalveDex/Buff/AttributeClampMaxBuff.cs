/*
 * Sets the max value of the attribute indexed by parameter 0 to parameter 1 and sets that max back
 * to -1 on deletion. Parameter 1 is resolved as an expression against the target when possible and
 * is otherwise taken literally.
 */
namespace JalveDex.Buff
{
    public class AttributeClampMaxBuff:BuffInfo
    {
        private double m_nValue;
        public override void OnBuffDelete()
        {
            var attrId = m_pData.m_szBuffParameters[0];
            m_pTargetData.m_pAttr[attrId].m_maxValue = -1;
        }

        public override void OnBuffEffect()
        {
            var attrId = m_pData.m_szBuffParameters[0];
            
            if (ExpressionHelper.TryGetExpression(m_pData.m_szBuffParameters[1], out double val, m_pTargetData))
            {
                m_nValue = val;
            }
            else
            {
                m_nValue = m_pData.m_szBuffParameters[1];
            }
            
            // The long cast truncates toward zero, so an expression result of 99.9 becomes a max
            // of 99.
            m_pTargetData.m_pAttr[attrId].m_maxValue = (long)m_nValue;
        }
    }
}
