/*
 * The values of DRCPNSkillAction.m_nPosType; only value 1 is named.
 */
namespace JalveDex
{
    /// <summary>
    /// DRCPNSkillAction.m_nPosType.
    /// </summary>
    public enum DRCPNActionParamType
    {
        GlobleFlyHeight = 1,
    }
}
