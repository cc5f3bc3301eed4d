/// <summary>
/// Proof of holding a unit's movement, given by MoveControlManager.TryAcquire.
/// </summary>
public struct MoveControlToken
{
    public int m_nId;
    public MoveOwner m_nOwner;
    public int m_nOwnerId;

    public bool IsValid => m_nId != 0;

    public static MoveControlToken Invalid => default;
}
