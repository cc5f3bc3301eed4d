namespace JalveDex
{
    /// <summary>
    /// DRCPNSkillAction.m_nMoveType.
    /// </summary>
    public enum DRCPNMoveType
    {
        DirectMove = 1,
    }
}
