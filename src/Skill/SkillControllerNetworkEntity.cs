/*
 * Carries a character's skills across the network. The client sends a skill cast and its aim to
 * the server through one command. The server sends skill visuals, warn areas, cooldown refreshes,
 * bombs and laser paths back to clients through RPCs. The command reaches the skill controller of
 * the character held in m_character. ownerNetID is replicated as a SyncVar.
 */
using System.Collections.Generic;
using Mirror;
using UnityEngine;
using JalveDex;

/// <summary>
/// 技能的网络同步：玩家的技能指令上行，技能表现下行
/// </summary>
public class SkillControllerNetworkEntity : NetworkBehaviour
{
    public Character m_character;

    [SyncVar]
    public uint ownerNetID;
    /// <summary>
    /// Assigning through this property goes through Mirror's SyncVar setter, which records the
    /// change so it replicates to clients.
    /// </summary>
    public uint NetworkownerNetID { get => ownerNetID; set => GeneratedSyncVarSetter(value, ref ownerNetID, nameof(ownerNetID), null); }

    /// <summary>
    /// 玩家释放技能，瞄准信息来自客户端
    /// </summary>
    [Command]
    public void CmdSkillDo(int nSkillId, SkillAimContext aimContext)
    {
        // The command runs on the server. If the character or its skill controller is not set, the
        // cast is dropped silently.
        if (m_character == null || m_character.m_pSkillCon == null) return;
        var param = new SActionParam(ActionParamFromType.none);
        // Aim data comes from the client, so it is attached only when TrySanitize succeeds.
        // Otherwise the skill runs with a parameter that has no aim context.
        if (aimContext.TrySanitize(out var sanitized)) param.SetAimContext(sanitized);
        m_character.m_pSkillCon.SkillDo(nSkillId, param);
    }

    [ClientRpc]
    public void ClientActionAimDir(SkillKey key, int actionNetId, Vector3 dir)
    {
    }

    [ClientRpc]
    public void ClientOnUpdateTarget(SkillKey key, int actionNetId, uint targetNetId)
    {
    }

    [ClientRpc]
    public void ClientPlayActionAni(SkillKey key, int actionNetId, int aniId)
    {
    }

    [ClientRpc]
    public void ClientCreateWarnArea(SkillKey key, int actionNetId, int warnAreaId, Vector3 pos, int sustainMilSec)
    {
    }

    [ClientRpc]
    public void TargetBreakWarnArea(SkillKey key, int actionNetId)
    {
    }

    [TargetRpc]
    public void TargetRefreshSkillCD(SkillKey key, float leftMilSec, int chargeCount, float chargeTime)
    {
    }

    [ClientRpc]
    public void OnBombShow(int bombId, NetworkPos pos, float range)
    {
    }

    [ClientRpc]
    public void ProjectileLaserOnFly(uint launcherNetId, List<NetworkPos> path, bool isEnd, int batchId)
    {
    }
}
