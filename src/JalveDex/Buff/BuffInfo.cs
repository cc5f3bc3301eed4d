namespace JalveDex
{
    /// <summary>
    /// One buff on one target. BuffMgr creates it through BuffHelper.buffGenerator, calls OnBuffEffect when it
    /// is added, on every stack and every interval, and OnBuffDelete once when it ends.
    /// </summary>
    public class BuffInfo
    {
        public BuffData m_pData;
        public TargetableObjectData m_pTargetData;
        public TargetableObjectData m_pAttackData;
        /// <summary>Current stack count.</summary>
        public int m_nAdd;
        /// <summary>Highest stack count, the row's plus what skills add (SkillManager.OnChanceBuffMaxElement).</summary>
        public int m_nMaxAdd = 1;
        public int sourceUniqueID;
        public int m_nFrom;
        public int m_nFromID;
        public object m_pBuffEffectEventParam;
        /// <summary>Game time (seconds) when the buff started and when it ends; an end of 0 never comes.</summary>
        public float m_fStartTime;
        public float m_fEndTime;
        public long m_nTimerID = -1;
        public long m_nIntervalTimerID = -1;
        public bool m_bDeleted;

        public TrueSync.BuffIDKey Key => new TrueSync.BuffIDKey(m_pData.m_nBuffID, sourceUniqueID);

        public virtual void OnBuffEffect()
        {
        }

        public virtual void OnBuffDelete()
        {
        }

        /// <summary>
        /// Skills raise the highest stack count: the row's count plus nExtra (stacks already on stay).
        /// </summary>
        public void OnChangeMaxElement(int nExtra)
        {
            m_nMaxAdd = System.Math.Max(1, (m_pData.m_nMaxAdd > 0 ? m_pData.m_nMaxAdd : 1) + nExtra);
        }

        /// <summary>
        /// The buff's parameters, the row's copy.
        /// </summary>
        public int[] GetBuffAttr()
        {
            return m_pData.m_szBuffParameters;
        }

        /// <summary>
        /// A parameter resolved as an expression on the target when one has that id, else the number itself.
        /// </summary>
        protected long GetParamValue(int nIndex)
        {
            int nParam = m_pData.m_szBuffParameters.Length > nIndex ? m_pData.m_szBuffParameters[nIndex] : 0;
            if (ExpressionHelper.TryGetExpression(nParam, out double v, m_pTargetData, m_pBuffEffectEventParam))
                return (long)v;
            return nParam;
        }

        protected int Param(int nIndex, int nDefault = 0)
        {
            return m_pData.m_szBuffParameters.Length > nIndex ? m_pData.m_szBuffParameters[nIndex] : nDefault;
        }
    }
}
