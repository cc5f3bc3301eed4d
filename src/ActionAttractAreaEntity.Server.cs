/*
 * Holds an area entity's setup values as Mirror SyncVars so they replicate to clients. SetInitData
 * fills them all in one pass, and OnSerialize wraps Mirror's own SyncVar serialization to report
 * oversized payloads.
 */
using Mirror;
using GHGameKit;
using UnityEngine;
using ZLogger;
using JalveDex;

public class ActionAttractAreaEntity : NetworkBehaviour
{
    [SyncVar] public uint m_ownerNetId;
    [SyncVar] public SkillKey m_skillKey;
    [SyncVar] public int m_actionNetId;
    [SyncVar] public int m_actionId;
    [SyncVar] public int m_entityTypeId;
    [SyncVar] public NetworkPos m_position;
    [SyncVar] public Vector3 m_scale;
    [SyncVar] public bool m_destroyOnOwnerDeath = true;
    [SyncVar] public bool m_isEnemy;
    [SyncVar] public bool m_initDataReady;
    
    /// <summary>
    /// m_initDataReady is assigned last, so a reader that sees it true has every other field from
    /// this call set. The position is wrapped in NetworkPos before syncing.
    /// </summary>
    public void SetInitData(uint ownerNetId, SkillKey skillKey, int actionNetId, int actionId, int entityTypeId, Vector3 position, Vector3 scale, bool destroyOnOwnerDeath , bool isEnemy)
    {
        m_ownerNetId = ownerNetId;
        m_skillKey = skillKey;
        m_actionNetId = actionNetId;
        m_actionId = actionId;
        m_entityTypeId = entityTypeId;
        m_position = new NetworkPos(position);
        m_scale = scale;
        m_destroyOnOwnerDeath = destroyOnOwnerDeath;
        m_isEnemy = isEnemy;
        m_initDataReady = true;
    }

    public override void OnSerialize(NetworkWriter writer, bool initialState)
    {
        // The writer offsets before and after the base call give the bytes this component added;
        // for example, 40 to 96 is 56 bytes. Anything over 2048 is only logged, and the data is
        // still sent.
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
