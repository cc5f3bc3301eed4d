using UnityEngine;

/// <summary>
/// Who moves a unit right now: the AI tree when nobody holds it, else the holder of the token (a skill move, a pull).
/// A request of higher priority takes the control over; an expired hold is dropped.
/// </summary>
public class MoveControlManager
{
    int m_nNextId;
    MoveControlToken m_Current = MoveControlToken.Invalid;
    float m_fExpireTime;
    public MoveOwner CurrentOwner { get; private set; } = MoveOwner.AIBehavior;
    public MovePriority CurrentPriority { get; private set; } = MovePriority.Low;
    public int m_nSnapshotSkillId, m_nSnapshotActionId;

    void DropExpired()
    {
        if (m_Current.IsValid && m_fExpireTime > 0f && Time.time >= m_fExpireTime)
            Clear();
    }

    void Clear()
    {
        m_Current = MoveControlToken.Invalid;
        CurrentOwner = MoveOwner.AIBehavior;
        CurrentPriority = MovePriority.Low;
        m_nSnapshotSkillId = m_nSnapshotActionId = 0;
    }

    public bool TryAcquire(in MoveControlRequest request, out MoveControlToken token)
    {
        DropExpired();
        if (m_Current.IsValid && request.priority < CurrentPriority)
        {
            token = MoveControlToken.Invalid;
            return false;
        }
        token = new MoveControlToken { m_nId = ++m_nNextId, m_nOwner = request.owner, m_nOwnerId = request.ownerId };
        m_Current = token;
        CurrentOwner = request.owner;
        CurrentPriority = request.priority;
        m_fExpireTime = request.maxOwnerDurationMs > 0 ? Time.time + request.maxOwnerDurationMs * 0.001f : 0f;
        return true;
    }

    /// <summary>
    /// Gives the control back; a token that lost it already changes nothing.
    /// </summary>
    public bool Release(MoveControlToken token, string reason)
    {
        if (!token.IsValid || token.m_nId != m_Current.m_nId) return false;
        Clear();
        return true;
    }

    public void SetSnapshotContext(int nSkillId, int nActionId)
    {
        m_nSnapshotSkillId = nSkillId;
        m_nSnapshotActionId = nActionId;
    }

    /// <summary>
    /// Whether the AI tree may steer the unit.
    /// </summary>
    public bool CanAIWrite()
    {
        DropExpired();
        return !m_Current.IsValid || CurrentOwner == MoveOwner.AIBehavior;
    }
}
