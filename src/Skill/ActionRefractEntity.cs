/*
 * Declares two client RPCs: one takes a flying entity id, the other a slash effect with its
 * direction, position and rotation.
 */
using Mirror;
using UnityEngine;

/// <summary>
/// 折射斩的飞行体：服务器移动，位置随网络同步；斩击特效发给客户端
/// </summary>
public class ActionRefractEntity : NetworkBehaviour
{
    [ClientRpc]
    public void TargetInit(int flyEntityId)
    {
    }

    [ClientRpc]
    public void PlaySlashEffect(int slashEffId, int dir, NetworkPos pos, Vector3 euler)
    {
    }
}
