/*
 * Moves a unit as part of a skill. A SkillMoveController is started with a request to chase a
 * target or to head for a fixed point. Tick then advances it with the current game time, stepping
 * by speed times elapsed time until the unit arrives, exceeds the configured distance, loses its
 * target or the owner dies. Release then returns the movement-control token.
 * SkillActionMoveDisperseStep takes that token from the owner's move-control manager, builds a
 * fixed-point request in a random direction, and polls the controller each update until it stops.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 技能带动的移动：追目标或去固定点，按速度逐帧移动，贴 NavMesh，到达、超距或目标丢失时停下
/// </summary>
public class SkillMoveController : ISkillMoveController
{
    private SkillMoveStartRequest m_req;
    private float m_fLastTime;
    private float m_fMovedDis;
    private Vector3 m_pTargetOffset;
    /// <summary>
    /// Distance in world units at which the move counts as arrived.
    /// </summary>
    private const float ArriveDis = 0.3f;

    public SkillMoveStopReason StopReason { get; private set; }

    public bool IsRunning { get; private set; }

    public bool Begin(SkillMoveStartRequest request)
    {
        // A zero or negative speed could never make progress, so such requests are refused, as are
        // target moves without a target.
        if (request.owner == null || request.moveSpeed <= 0f) return false;
        if (request.mode == SkillMoveMode.Target && request.target == null) return false;
        m_req = request;
        // Elapsed time is counted from startTime, so the first Tick moves by now minus startTime.
        m_fLastTime = request.startTime;
        m_fMovedDis = 0f;
        m_pTargetOffset = Vector3.zero;
        StopReason = SkillMoveStopReason.None;
        IsRunning = true;
        return true;
    }

    public void SetMoveSpeed(float moveSpeed)
    {
        m_req.moveSpeed = moveSpeed;
    }

    public void SetTargetOffset(Vector3 offset)
    {
        m_pTargetOffset = offset;
    }

    public void UpdateTarget(TargetableObj newTarget, float now)
    {
        m_req.target = newTarget;
        // Resetting the clock means time before the switch is not spent moving toward the new
        // target.
        m_fLastTime = now;
    }

    public SkillMoveStopReason Tick(float now)
    {
        // After a stop, Tick keeps returning the same reason and does not move the unit.
        if (!IsRunning) return StopReason;
        float dt = now - m_fLastTime;
        m_fLastTime = now;
        // A tick at the same time or an earlier one does nothing and reports None.
        if (dt <= 0f) return SkillMoveStopReason.None;
        var owner = m_req.owner;
        if (Fun.IsDeath(owner))
        {
            ForceStop(SkillMoveStopReason.ActionBreak);
            return StopReason;
        }
        Vector3 dest;
        if (m_req.mode == SkillMoveMode.Target)
        {
            if (Fun.IsDeath(m_req.target))
            {
                ForceStop(SkillMoveStopReason.TargetLost);
                return StopReason;
            }
            dest = m_req.target.transform.position + m_pTargetOffset;
        }
        else
        {
            dest = m_req.fixedDestination;
        }
        Vector3 pos = owner.transform.position;
        // Unless Y is tracked or the owner flies, the destination is flattened to the owner's
        // height, so distance and direction are horizontal.
        if (!m_req.trackTargetY && !m_req.isFly) dest.y = pos.y;
        Vector3 offset = dest - pos;
        float dis = offset.magnitude;
        if (dis <= ArriveDis)
        {
            ForceStop(SkillMoveStopReason.ReachedDestination);
            return StopReason;
        }
        // Example: speed 5, dt 0.1 and 3 units left give a step of 0.5. A step is never longer
        // than the remaining distance, nor, when a cap is configured, longer than the distance
        // still allowed.
        float step = Mathf.Min(dis, m_req.moveSpeed * dt);
        if (m_req.cfgMoveDis > 0f) step = Mathf.Min(step, m_req.cfgMoveDis - m_fMovedDis);
        Vector3 next = pos + offset / dis * step;
        if (m_req.isNavMesh && !m_req.isFly)
            next = owner.m_GamePlay.m_aiManager.GetSampleNavMeshPosition(next, 2, -1);
        MoveTo(owner, next);
        m_fMovedDis += step;
        // Reaching the distance cap stops the move with OverDistance even if the destination was
        // not reached.
        if (m_req.cfgMoveDis > 0f && m_fMovedDis >= m_req.cfgMoveDis)
            ForceStop(SkillMoveStopReason.OverDistance);
        return StopReason;
    }

    private static void MoveTo(TargetableObj owner, Vector3 pos)
    {
        Vector3 dir = pos - owner.transform.position;
        dir.y = 0;
        // The owner turns to face the horizontal move direction; very short moves keep the old
        // rotation.
        if (dir.sqrMagnitude > 0.0001f) owner.transform.rotation = Quaternion.LookRotation(dir);
        // When the owner has a lock-step agent, the position goes through it; otherwise the
        // transform is set directly.
        if (owner.AITree != null && owner.AITree.LockStepAgent != null)
            owner.AITree.LockStepAgent.UpdateAgentPoss(pos);
        else
            owner.transform.position = pos;
    }

    public void ForceStop(SkillMoveStopReason reason)
    {
        // Only the first stop reason is kept.
        if (!IsRunning) return;
        IsRunning = false;
        StopReason = reason;
    }

    public void Release(string reason)
    {
        if (IsRunning) ForceStop(SkillMoveStopReason.ActionBreak);
        var owner = m_req.owner;
        // The token goes back to the manager at most once. It is cleared afterwards, so a second
        // Release skips the manager.
        if (m_req.controlToken.IsValid && owner != null && owner.AITree != null)
            owner.AITree.moveControlMgr.Release(m_req.controlToken, reason);
        m_req.controlToken = MoveControlToken.Invalid;
    }
}

/// <summary>
/// 冲到目标后的散开一步：向随机方向移开 m_nDisperseDis 厘米，避免叠在一起
/// </summary>
public static class SkillActionMoveDisperseStep
{
    private const string DisperseDisKey = "m_nDisperseDis";
    private const string DisperseSpeedKey = "m_nDisperseSpeed";

    public static bool TryStart(Character owner, SkillBase skill, DRCPNSkillAction cfg, int ownerId, bool isNavMesh, bool isFly, out SkillMoveController moveCtrl, out MoveControlToken token, string from)
    {
        moveCtrl = null;
        token = MoveControlToken.Invalid;
        // Distance in centimetres from the action config. A value of 0 or a missing key means
        // there is no disperse step.
        int nDis = cfg.GetPrivateIntValue(DisperseDisKey, 0);
        if (nDis <= 0 || Fun.IsDeath(owner) || owner.AITree == null) return false;
        var req = new MoveControlRequest
        {
            owner = MoveOwner.SkillAction,
            ownerId = ownerId,
            priority = MovePriority.Normal,
            policy = MoveControlPolicy.Default,
            maxOwnerDurationMs = 3000,
            reason = $"{from} disperse skillId={skill?.m_nSkillId} actionId={cfg.m_nID}"
        };
        // Nothing moves unless the owner's move-control manager grants a token for this request.
        if (!owner.AITree.moveControlMgr.TryAcquire(req, out token)) return false;
        float angle = Random.Range(0f, 360f);
        // Example: nDis 200 gives a point 2 units away on a random heading. The speed config
        // defaults to 500, which is 5 units per second, and the same 2 units serve as the distance
        // cap.
        Vector3 dest = owner.transform.position + Quaternion.Euler(0, angle, 0) * Vector3.forward * (nDis * 0.01f);
        moveCtrl = new SkillMoveController();
        var startReq = new SkillMoveStartRequest
        {
            controlToken = token,
            mode = SkillMoveMode.FixedPos,
            owner = owner,
            fixedDestination = dest,
            moveSpeed = cfg.GetPrivateIntValue(DisperseSpeedKey, 500) * 0.01f,
            isNavMesh = isNavMesh,
            isFly = isFly,
            cfgMoveDis = nDis * 0.01f,
            startTime = owner.m_GamePlay.m_time
        };
        // If Begin refuses the request, the token is released at once so the owner's movement
        // control is not left held.
        if (moveCtrl.Begin(startReq)) return true;
        owner.AITree.moveControlMgr.Release(token, "disperse begin failed");
        token = MoveControlToken.Invalid;
        moveCtrl = null;
        return false;
    }

    public static ActionStatus Update(SkillMoveController moveCtrl, float now, out bool moving)
    {
        moving = false;
        // A null controller, as left by a failed TryStart, counts as already done.
        if (moveCtrl == null) return ActionStatus.Success;
        // Each call advances the move. When the move stops for any reason, the token is released
        // and Success is returned, so the controller is finished after this.
        moveCtrl.Tick(now);
        if (moveCtrl.IsRunning)
        {
            moving = true;
            return ActionStatus.Running;
        }
        moveCtrl.Release("disperse end");
        return ActionStatus.Success;
    }
}
