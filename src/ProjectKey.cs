/// <summary>
/// Identifies one projectile over the network: the netId of the object that fired it and its id there.
/// </summary>
public struct ProjectKey
{
    public uint m_nOwnerNetId;
    public int m_nProjectileId;
}
