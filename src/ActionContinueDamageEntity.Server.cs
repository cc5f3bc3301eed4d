/*
 * Uses the same pattern as the area entity. SetInitData copies the owner, skill, action ids, stay
 * time and flags into SyncVars, and OnSerialize checks the size of what Mirror writes for them.
 */
using Mirror;
using UnityEngine;
using DG.Tweening;
using GHGameKit;
using ZLogger;
using JalveDex;

public class ActionContinueDamageEntity : NetworkBehaviour
{
    [SyncVar] public uint m_ownerNetId;
    [SyncVar] public SkillKey m_skillKey;
    [SyncVar] public int m_actionNetId;
    [SyncVar] public int m_actionId;
    [SyncVar] public int m_entityTypeId;
    [SyncVar] public int m_stayMilSec;
    [SyncVar] public bool m_destroyOnOwnerDeath = true;
    [SyncVar] public bool m_isEnemy;
    [SyncVar] public int m_doFromType;
    [SyncVar] public bool m_initDataReady;
    
    /// <summary>
    /// m_initDataReady becomes true only after the other SyncVars are assigned, marking that the
    /// full set from this call is present.
    /// </summary>
    public void SetInitData(uint ownerNetId, SkillKey skillKey, int actionNetId, int actionId, int entityTypeId, int stayMilSec, bool destroyOnOwnerDeath , bool isEnemy, int doFromType)
    {
        m_ownerNetId = ownerNetId;
        m_skillKey = skillKey;
        m_actionNetId = actionNetId;
        m_actionId = actionId;
        m_entityTypeId = entityTypeId;
        m_stayMilSec = stayMilSec;
        m_destroyOnOwnerDeath = destroyOnOwnerDeath;
        m_isEnemy = isEnemy;
        m_doFromType = doFromType;
        m_initDataReady = true;
    }

    public override void OnSerialize(NetworkWriter writer, bool initialState)
    {
        // The length is the difference in writer offset around the base call, so it counts only
        // this behaviour's SyncVar bytes. More than 2048 triggers an error log without dropping or
        // truncating the data.
        int start = writer.Position;
        base.OnSerialize(writer, initialState);
        int end = writer.Position;
        int length = end - start;

        if (length > 2048)
        {
            GHLog.Error($"【{this.name} {this.netId}  {initialState}   】{GetType().FullName}: Serialized data length exceeds limit. Length={length}, Limit=2048");
        }
    }
}
