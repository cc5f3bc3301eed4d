/// <summary>
/// Item kinds (DRCPNItem.m_nTypeC) the battle code tells apart.
/// </summary>
public static class CPNItemType
{
    /// <summary>A health pack; its heal also restores armor through the player's word effects. Item 3001 is one.</summary>
    public const int k_CPN_APerson = 880;
}
