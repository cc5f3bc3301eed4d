namespace JalveDex
{
    public partial class DRCPNSkillAction
    {
        /// <summary>
        /// The action's damage: m_pDamageCfgParam is [damage type, value, hit count], where a value
        /// that names an expression is worked out over the owner and pContext (the target, or what
        /// the caller passes). Null when the damage is not configured.
        /// </summary>
        public DamageCfgParam GetDamageCfgParam(TargetableObjectData pOwner, object pContext = null)
        {
            if (m_pDamageCfgParam == null || m_pDamageCfgParam.Length < 2) return null;
            var param = new DamageCfgParam();
            param.m_nDamageType = (DamageType)m_pDamageCfgParam[0];
            int nValue = m_pDamageCfgParam[1];
            param.m_nValue = ExpressionHelper.TryGetExpression(nValue, out double result, pOwner, pContext) ? (int)result : nValue;
            if (m_pDamageCfgParam.Length > 2) param.m_nHitCount = m_pDamageCfgParam[2];
            param.m_szDamageTextId = m_nDamageTextId;
            if (m_nDamageTextId.Length > 0) param.m_nDamageTextId = m_nDamageTextId[0];
            return param;
        }

        /// <summary>
        /// speed, or the expression it names worked out over the mover and the distance.
        /// </summary>
        public float GetMoveSpeed(TargetableObjectData pData, float fDistance)
        {
            return ExpressionHelper.TryGetExpression(speed, out double value, pData, fDistance) ? (float)value : speed;
        }
    }
}
