namespace JalveDex
{
    /// <summary>
    /// Monster kinds (DRCPNMonster.m_nType).
    /// </summary>
    public enum MonsterType
    {
        NORMAL = 1,
        BOSS = 2,
        CRE_MISSION = 3,
        SUPER_BOSS = 4,
    }
}
