/// <summary>
/// Where a buff comes from when an action gives it (BuffInfo.m_nFrom, the first value of its from tag).
/// </summary>
public static class TargetActionType
{
    /// <summary>A used item (its id is the from id).</summary>
    public const int k_Item = BuffFromType.BUFF_FROM_FBITEM;
}
