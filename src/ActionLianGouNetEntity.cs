/*
 * Holds a position that the server syncs to clients and declares client RPCs that the server calls
 * for setup, move start, move end and hit events.
 */
using Mirror;
using UnityEngine;
using JalveDex;

/// <summary>
/// 钩锁网络同步
/// </summary>
public class ActionLianGouNetEntity : NetworkBehaviour
{
    [SyncVar]
    public Vector3 gouPos;
    /// <summary>
    /// Assigning through this property lets Mirror mark the value dirty and send it to clients,
    /// which writing the field directly skips; the null hook means no change callback runs.
    /// </summary>
    public Vector3 NetworkgouPos { get => gouPos; set => GeneratedSyncVarSetter(value, ref gouPos, nameof(gouPos), null); }

    [ClientRpc]
    public void TargetInit(uint owerNetId, SkillKey key, int net, Vector3 pPos, Vector3 scale)
    {
    }

    [ClientRpc]
    public void OnMoveStart(Vector3 vTargetPos)
    {
    }

    [ClientRpc]
    public void OnMoveOver(int pDataNAniID, int[] pDataSzSound)
    {
    }

    [ClientRpc]
    public void OnHitObj(int[] pDataSzSound, int nSkillId)
    {
    }
}
