/*
 * Drives the skill owner toward a tracked target until a configured sustain time runs out, the
 * owner gets close enough to hit the target, or the move is stopped. OnStart resolves the target,
 * computes the speed, acquires a move control token from the owner's move control manager and
 * starts a SkillMoveController in Target mode. Any setup failure only sets a flag, and OnUpdate
 * turns that flag into Success on the next frame. Once the main move finishes, a single disperse
 * step from SkillActionMoveDisperseStep may run, replacing m_moveCtrl and m_controlToken.
 * StopMoveAndRelease is guarded by m_bMoveStopped, so OnEnd and OnBreak release the controller at
 * most once.
 */
using UnityEngine;
using TrueSync;
using JalveDex;

public class SkillActionMoveTarget : SkillActionBase
{
    /// <summary>
    /// Repath interval in milliseconds, passed to the controller together with the distance
    /// threshold below.
    /// </summary>
    private const int TargetRepathIntervalMs = 200;
    private const float TargetRepathDistanceThreshold = 0f;
    private const int DefaultMoveState = 1;
    /// <summary>
    /// Cap for a literal speed in centimeters; a literal outside (0, 100000] yields zero speed, and
    /// the action then fails to begin.
    /// </summary>
    private const int MaxLiteralMoveSpeedCm = 100000;

    /// <summary>
    /// Target being chased; TryReFindTrackingTarget may replace it.
    /// </summary>
    TargetableObj m_targetEntity;
    float m_fMoveSpeed;
    bool m_isNavMesh = true;
    bool m_isFly = false;
    float m_fStartTime;
    /// <summary>
    /// Horizontal distance in meters kept from the target; only used when m_useTargetOffset is set.
    /// </summary>
    float m_targetOffsetDist = 0f;
    bool m_useTargetOffset = false;
    int m_hitTargetEnd = 0;
    /// <summary>
    /// Guards StopMoveAndRelease; it is cleared again when a disperse step starts so that the
    /// disperse controller also gets released.
    /// </summary>
    bool m_bMoveStopped = false;
    /// <summary>
    /// OnStart sets these two failure flags, and OnUpdate ends the action on them before anything
    /// else.
    /// </summary>
    bool m_bInvalidTrackingSustainTime = false;
    bool m_bBeginFailed = false;
    bool m_bLoggedReFindFailed = false;
    /// <summary>
    /// Ensures the disperse step is attempted at most once per action.
    /// </summary>
    bool m_bDisperseTried = false;
    bool m_bDisperseMoving = false;

    private SkillMoveController m_moveCtrl;
    /// <summary>
    /// Token from TryAcquire; it is set to Invalid wherever this class has already released it.
    /// </summary>
    private MoveControlToken m_controlToken;

    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pOwner, pSkill, ActionCfg, param);

        m_targetEntity = pTag;

        // The offset applies only for the GlobleFlyHeight position type with at least one
        // parameter, which is read in centimeters (150 becomes 1.5 m).
        m_useTargetOffset = ((DRCPNActionParamType)ActionCfg.m_nPosType == DRCPNActionParamType.GlobleFlyHeight) && ActionCfg.m_szPosParam != null && ActionCfg.m_szPosParam.Length > 0;
        m_targetOffsetDist = m_useTargetOffset ? ActionCfg.m_szPosParam[0] * 0.01f : 0f;
        m_bMoveStopped = false;
        m_bInvalidTrackingSustainTime = false;
        m_bBeginFailed = false;
        m_bLoggedReFindFailed = false;
        m_bDisperseTried = false;
        m_bDisperseMoving = false;
        m_hitTargetEnd = ActionCfg.hitTargetEnd;

        m_isNavMesh = true;
        m_isFly = ((DRCPNMoveType)ActionCfg.m_nMoveType) == DRCPNMoveType.DirectMove;
        // Start time in gamePlay.m_time units; OnSkillPauseResume shifts it.
        m_fStartTime = gamePlay.m_time;

        // Without a positive sustain time the action ends on its first update, before any
        // controller is created.
        if (m_nSustaintime <= 0)
        {
            m_bInvalidTrackingSustainTime = true;
            Debug.LogError($"SkillActionMoveTarget missing sustain time. skillId={m_pSkill?.m_nSkillId}, actionId={ActionCfg?.Id}, targetId={ActionCfg?.m_nTargetId}, startAni={ActionCfg?.m_nStartAni}. Action will end. Planner please configure m_nSustaintime or valid PlayAniData.m_nAniPlayTime for m_nStartAni.");
            return;
        }

        if (m_targetEntity == null)
        {
            // If the refind fails, OnStart returns with m_moveCtrl null but not flagged as failed,
            // so OnUpdate stays Running in place until the sustain time passes.
            if (!TryReFindTrackingTarget())
            {
                Debug.LogWarning($"SkillActionMoveTarget no target and reFind failed, staying in place. skillId={m_pSkill?.m_nSkillId}, actionId={ActionCfg?.Id}, targetId={ActionCfg?.m_nTargetId}.");
                return;
            }
        }

        float moveSpeedCm;
        // The speed expression receives the current owner-to-target distance.
        if (!TryGetTargetMoveSpeed(Vector3.Distance(pOwner.transform.position, m_targetEntity.transform.position), out moveSpeedCm))
        {
            m_bBeginFailed = true;
            return;
        }

        // Converts centimeters to meters and scales by attribute 130 as parts of 10000: 500 cm
        // with attribute 2000 gives 5 * 12000 / 10000 = 6. A negative attribute can push the speed
        // to zero or below, which the next check rejects.
        m_fMoveSpeed = moveSpeedCm * 0.01f * (10000 + pSkill.m_pSkillData.m_pAttr.GetAttr(130, 0)) / 10000f;

        if (m_fMoveSpeed <= 0f)
        {
            Debug.LogError($"SkillActionMoveTarget invalid move speed. skillId={m_pSkill?.m_nSkillId}, actionId={ActionCfg?.Id}, targetId={ActionCfg?.m_nTargetId}, speed={m_fMoveSpeed}. Planner please configure speed.");
            m_bBeginFailed = true;
            return;
        }

        var req = new MoveControlRequest
        {
            owner = MoveOwner.SkillAction,
            ownerId = netId,
            priority = MovePriority.Normal,
            policy = MoveControlPolicy.Default,
            maxOwnerDurationMs = m_nSustaintime > 0 ? m_nSustaintime : 30000,
            reason = $"SkillActionMoveTarget skillId={m_pSkill?.m_nSkillId} actionId={ActionCfg?.Id}"
        };
        // If move control can't be acquired, no controller is created, and OnUpdate ends the
        // action.
        if (!pOwner.AITree.moveControlMgr.TryAcquire(req, out m_controlToken))
        {
            Debug.LogError($"SkillActionMoveTarget failed to acquire move control. skillId={m_pSkill?.m_nSkillId}, actionId={ActionCfg?.Id}");
            m_bBeginFailed = true;
            return;
        }
        // Tags the manager's snapshot with this skill and action, using 0 for any missing id.
        pOwner.AITree.moveControlMgr.SetSnapshotContext(m_pSkill?.m_nSkillId ?? 0, ActionCfg != null ? ActionCfg.Id : 0);

        m_moveCtrl = new SkillMoveController();
        var startReq = new SkillMoveStartRequest
        {
            controlToken = m_controlToken,
            mode = SkillMoveMode.Target,
            owner = pOwner,
            target = m_targetEntity,
            moveSpeed = m_fMoveSpeed,
            repathIntervalMs = TargetRepathIntervalMs,
            repathDistanceThreshold = TargetRepathDistanceThreshold,
            moveState = DefaultMoveState,
            isNavMesh = m_isNavMesh,
            isFly = m_isFly,
            trackTargetY = (DRCPNMoveType)ActionCfg.m_nMoveType == DRCPNMoveType.DirectMove,
            cfgMoveDis = 0,
            startTime = gamePlay.m_time
        };
        // On failure the token is released here directly and marked Invalid.
        if (!m_moveCtrl.Begin(startReq))
        {
            Debug.LogError($"SkillActionMoveTarget failed to begin move controller. skillId={m_pSkill?.m_nSkillId}, actionId={ActionCfg?.Id}");
            pOwner.AITree.moveControlMgr.Release(m_controlToken, "begin failed");
            m_controlToken = MoveControlToken.Invalid;
            m_bBeginFailed = true;
            return;
        }
    }

    /// <summary>
    /// The order of checks matters: setup failures first, then the disperse phase, then waiting
    /// without a controller, then a controller that stopped by itself, preemption, timeout, target
    /// death, hit range, and finally the per-frame tick.
    /// </summary>
    public override ActionStatus OnUpdate()
    {
        if (m_bInvalidTrackingSustainTime)
        {
            StopMoveAndRelease("init failed");
            return ActionStatus.Success;
        }

        if (m_bBeginFailed)
        {
            StopMoveAndRelease("init failed");
            return ActionStatus.Success;
        }

        if (m_bDisperseMoving)
        {
            return UpdateDisperseStep();
        }

        // m_moveCtrl is null here when OnStart found no target, or when a refind failed during an
        // update.
        if (m_moveCtrl == null)
        {
            return IsSustainTimeReached() ? ActionStatus.Success : ActionStatus.Running;
        }

        // The controller stopped by itself, for example on reaching its goal, so the action is
        // complete.
        if (!m_moveCtrl.IsRunning)
        {
            return ActionStatus.Success;
        }

        if (m_moveCtrl.StopReason == SkillMoveStopReason.InterruptedByHigherPriority)
        {
            StopMoveAndRelease("preempted");
            return ActionStatus.Success;
        }

        // Timeout is checked before target death, so an expired action finishes (and may disperse)
        // even if the target has died.
        if (IsSustainTimeReached())
        {
            return FinishMainMoveAndMaybeDisperse(SkillMoveStopReason.SustainTimeReached, "sustain time reached");
        }

        if (BattleCtrl.checkIfDead(m_targetEntity))
        {
            // A reFindOnLost of 0 disables refinding, so a dead target ends the action at once.
            if (m_pActionCfg.reFindOnLost == 0)
            {
                m_moveCtrl.ForceStop(SkillMoveStopReason.TargetLost);
                m_moveCtrl.Release("target dead, no reFind");
                return ActionStatus.Success;
            }

            // On a failed refind the owner stops and stays Running; the m_moveCtrl null branch
            // then ends it once the sustain time passes.
            if (!TryReFindTrackingTarget())
            {
                m_moveCtrl.ForceStop(SkillMoveStopReason.TargetLost);
                m_moveCtrl.Release("reFind failed, stay in place");
                m_controlToken = MoveControlToken.Invalid; // token已 release，清空让 OnBreak 不会重复释放
                m_moveCtrl = null;
                return ActionStatus.Running;
            }
        }

        // With hitTargetEnd set to 1, coming within HitObjectCheck's range ends the main move.
        if (m_hitTargetEnd == 1 && HitObjectCheck())
        {
            return FinishMainMoveAndMaybeDisperse(SkillMoveStopReason.HitTarget, "hit target end");
        }

        // The offset is refreshed before each Tick so it follows the owner's current side of the
        // target.
        UpdateTargetOffset();

        m_moveCtrl.Tick(gamePlay.m_time);

        return ActionStatus.Running;
    }

    /// <summary>
    /// Places the goal m_targetOffsetDist from the target on the horizontal line toward the owner.
    /// With the target at the origin, the owner at (4,0,3) and a distance of 1, the offset is
    /// (0.8,0,0.6). When the owner is almost on top of the target, the previous offset is kept.
    /// </summary>
    void UpdateTargetOffset()
    {
        if (!m_useTargetOffset || m_targetEntity == null || BattleCtrl.checkIfDead(m_targetEntity))
        {
            m_moveCtrl.SetTargetOffset(Vector3.zero);
            return;
        }

        Vector3 dirToOwner = m_pOwner.transform.position - m_targetEntity.transform.position;
        dirToOwner.y = 0;
        if (dirToOwner.sqrMagnitude > 0.0001f)
        {
            m_moveCtrl.SetTargetOffset(dirToOwner.normalized * m_targetOffsetDist);
        }
    }

    /// <summary>
    /// Stops and releases the main controller, then returns Running if a disperse step started and
    /// Success otherwise.
    /// </summary>
    ActionStatus FinishMainMoveAndMaybeDisperse(SkillMoveStopReason stopReason, string releaseReason)
    {
        if (m_moveCtrl != null)
        {
            if (m_moveCtrl.IsRunning) m_moveCtrl.ForceStop(stopReason);
            m_moveCtrl.Release(releaseReason);
        }

        return TryStartDisperseStep() ? ActionStatus.Running : ActionStatus.Success;
    }

    ActionStatus UpdateDisperseStep()
    {
        // Each call overwrites m_bDisperseMoving from the helper and passes its status straight
        // back to OnUpdate.
        return SkillActionMoveDisperseStep.Update(m_moveCtrl, gamePlay.m_time, out m_bDisperseMoving);
    }

    bool TryStartDisperseStep()
    {
        if (m_bDisperseTried) return false;
        m_bDisperseTried = true;

        // On success the helper replaces m_moveCtrl and m_controlToken with the disperse
        // controller and its token.
        if (!SkillActionMoveDisperseStep.TryStart(m_pOwner, m_pSkill, m_pActionCfg, netId, m_isNavMesh, m_isFly, out m_moveCtrl, out m_controlToken, "SkillActionMoveTarget"))
        {
            return false;
        }

        // Cleared so that OnEnd or OnBreak still stops and releases the disperse controller.
        m_bMoveStopped = false;
        m_bDisperseMoving = true;
        return true;
    }

    bool TryReFindTrackingTarget()
    {
        // Prefers reFindTargetId and falls back to m_nTargetId; when neither is positive, the
        // refind fails without querying.
        int findTargetId = m_pActionCfg.reFindTargetId > 0 ? m_pActionCfg.reFindTargetId : m_pActionCfg.m_nTargetId;
        if (findTargetId <= 0)
        {
            LogReFindFailed(findTargetId);
            return false;
        }

        // The found targets are stored through SetFindTarget and mirrored into m_sParam, and the
        // chased target is then read back with GetTarget.
        var tags = SkillActionPoolMgr.OnGetActionTargetInfo(m_pOwner, m_pSkill, this, 0, findTargetId, this.m_pExtData);
        SetFindTarget(tags);
        if (m_sParam != null)
        {
            m_sParam.m_szTagObj = tags;
        }

        m_targetEntity = GetTarget();
        if (BattleCtrl.checkIfDead(m_targetEntity))
        {
            LogReFindFailed(findTargetId);
            return false;
        }

        // Cleared so that a later failure streak logs again.
        m_bLoggedReFindFailed = false;
        if (m_targetEntity is Character targetCharacter)
        {
            // Character targets are reported to the network layer with the target's netId.
            m_pOwner.skillControllerNetwork.ClientOnUpdateTarget(m_pSkill.m_pSkillKey, netId, targetCharacter.characterNetworkEntity.netId);
        }

        // A running controller is switched to the new target without restarting it.
        if (m_moveCtrl != null && m_moveCtrl.IsRunning)
        {
            m_moveCtrl.UpdateTarget(m_targetEntity, gamePlay.m_time);
        }

        return true;
    }

    void LogReFindFailed(int targetId)
    {
        // Logs only once until a successful refind clears the flag.
        if (m_bLoggedReFindFailed) return;

        m_bLoggedReFindFailed = true;
        Debug.LogError($"SkillActionMoveTarget reFind target failed. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.Id}, targetId={targetId}, ownerPos={m_pOwner?.transform.position}, sustainTime={m_nSustaintime}. Action will stop moving; with sustain time waits until timeout, without ends immediately. Planner please check reFindOnLost/reFindTargetId/m_nTargetId.");
    }

    bool IsSustainTimeReached()
    {
        if (m_nSustaintime <= 0) return false;
        // The sustain time is in milliseconds and the clock in seconds: 1500 ms ends the action
        // 1.5 s after m_fStartTime.
        return gamePlay.m_time - m_fStartTime >= (m_nSustaintime * 0.001f);
    }

    bool HitObjectCheck()
    {
        if (m_targetEntity == null || BattleCtrl.checkIfDead(m_targetEntity)) return false;

        // Fixed range in meters; the distance must be strictly below it.
        float hitRange = 1.5f;
        float dist = Vector3.Distance(m_pOwner.transform.position, m_targetEntity.transform.position);
        return dist < hitRange;
    }

    bool TryGetTargetMoveSpeed(float distance, out float speedCm)
    {
        speedCm = 0f;

        // The distance is rounded to an integer for the expression, so 3.6 becomes 4.
        int distanceParam = Mathf.RoundToInt(distance);
        try
        {
            // The speed setting is first evaluated as an expression over the owner's data and the
            // distance; if that does not succeed, it is used as a literal within the allowed
            // range.
            if (ExpressionHelper.TryGetExpression(m_pActionCfg.speed, out double speedValue, m_pOwner.m_Data, distanceParam))
            {
                speedCm = (float)speedValue;
            }
            else if (m_pActionCfg.speed > 0 && m_pActionCfg.speed <= MaxLiteralMoveSpeedCm)
            {
                speedCm = m_pActionCfg.speed;
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError($"SkillActionMoveTarget speed expression error. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.Id}, targetId={m_pActionCfg?.m_nTargetId}, speed={m_pActionCfg.speed}, distanceParam={distanceParam}, ex={e}");
            return false;
        }

        // Catches a non-positive expression result as well as a literal outside the allowed range.
        if (speedCm <= 0f)
        {
            Debug.LogError($"SkillActionMoveTarget invalid move speed. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.Id}, targetId={m_pActionCfg?.m_nTargetId}, speed={m_pActionCfg.speed}, distanceParam={distanceParam}. Planner please configure speed.");
            return false;
        }

        return true;
    }

    public override void OnSkillPauseResume(float pausedDuration)
    {
        base.OnSkillPauseResume(pausedDuration);
        // Moves the start forward by the effective pause so that paused time does not count toward
        // the sustain time.
        m_fStartTime += GetEffectiveSkillPauseDuration(pausedDuration, m_fStartTime);
    }

    public override void OnEnd(ActionStatus status)
    {
        // Movement is released before the start animation is stopped and the base end logic runs.
        StopMoveAndRelease("OnEnd");
        StopStartAniOnSuccess(status);
        base.OnEnd(status);
    }

    public override void OnBreak()
    {
        StopMoveAndRelease("OnBreak");
        base.OnBreak();
    }

    void StopMoveAndRelease(string reason)
    {
        // Makes repeated calls from OnUpdate, OnEnd and OnBreak harmless.
        if (m_bMoveStopped) return;
        m_bMoveStopped = true;
        if (m_moveCtrl != null)
        {
            m_moveCtrl.ForceStop(SkillMoveStopReason.ActionBreak);
            m_moveCtrl.Release(reason);
        }
        else if (m_controlToken.IsValid && m_pOwner != null)
        {
            m_pOwner.AITree.moveControlMgr.Release(m_controlToken, reason);
        }
    }

    void StopStartAniOnSuccess(ActionStatus status)
    {
        // Acts only on Success, when a start animation is configured and the owner's life type is
        // LifeTypeX.
        if (status != ActionStatus.Success || m_pActionCfg.m_nStartAni <= 0) return;
        if ((EntityLifeType)m_pOwner.m_TargetableObjectData.m_nLifeType != EntityLifeType.LifeTypeX) return;

        if (m_pOwner.m_pCPlayAni == null)
        {
            Debug.LogError($"SkillActionMoveTarget stop start ani failed. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.Id}, startAni={m_pActionCfg.m_nStartAni}. Owner CPlayAni is null.");
            return;
        }

        m_pOwner.m_pCPlayAni.AniBreak(m_pActionCfg.m_nStartAni);
    }
}
