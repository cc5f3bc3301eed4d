namespace JalveDex
{
    /// <summary>
    /// Kind of a hit (DamageCfgParam.m_nDamageType). REAL damage goes past armor; the element kinds can be resisted
    /// by ImmuneAttrBuff.
    /// </summary>
    public enum DamageType
    {
        NONE = 0,
        NORMAL = 1,
        REAL = 2,
        FIRE = 3,
        ICE = 4,
        THUNDER = 5,
        POISON = 6,
    }
}
