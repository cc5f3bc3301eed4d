namespace JalveDex
{
    /// <summary>
    /// How a unit lives (TargetableObjectData.m_nLifeType): a living unit, or one whose skills run
    /// their start animation on its body (LifeTypeX).
    /// </summary>
    public enum EntityLifeType
    {
        E_Live = 0,
        LifeTypeX = 1,
    }
}
