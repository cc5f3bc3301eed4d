/*
 * Network entity that shares projectile data through a SyncVar. TargetInit is a client RPC that
 * receives the data.
 */
using Mirror;
using UnityEngine;
using TrueSync;

/// <summary>
/// 投射物网络实体：服务器建好后 Spawn 到客户端
/// </summary>
public class ProjectileNetWorkEntity : NetworkBehaviour
{
    [SyncVar]
    public ProjectileData m_projectileData;
    /// <summary>
    /// Assign through this setter so that Mirror sees the change.
    /// </summary>
    public ProjectileData Networkm_projectileData { get => m_projectileData; set => GeneratedSyncVarSetter(value, ref m_projectileData, nameof(m_projectileData), null); }

    /// <summary>
    /// 客户端初始化飞行表现
    /// </summary>
    [ClientRpc]
    public void TargetInit(ProjectileData data)
    {
    }
}
