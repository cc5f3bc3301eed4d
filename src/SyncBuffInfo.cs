/// <summary>
/// One buff on a target as it is synced to the clients (TargetableNetworkEntity.m_buffInfoList): which buff, its
/// group and stacks, its start and end time, and the effect it must not repeat.
/// </summary>
public class SyncBuffInfo
{
    public int m_nbuffID;
    public int m_nUniqueID;
    public int m_nBuffGroup;
    public int m_nAdd;
    public float m_nStartTime;
    public float m_nEndTime;
    public int m_nNoReuseEffID;
    public bool m_bIsNew;
}
