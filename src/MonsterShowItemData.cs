using UnityEngine;

/// <summary>
/// What MonsterShowItemNetworkEntity shows: a monster id at a position and yaw.
/// </summary>
public class MonsterShowItemData
{
    public int m_nMonsterID;
    public Vector3 m_pPos;
    public int m_nRot;
}
