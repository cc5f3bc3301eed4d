/*
 * Moves a monster along a timed arc from its current position to a target point and then settles
 * it on the floor. OnStart reads height and speed from config and resolves a valid end point
 * through CheckCanStart, rejecting floors that count as cover or building and, if configured,
 * checking for a nav path. It then either gives up at once or draws a warning area. JumpStart
 * times the arc from distance and speed, pauses AI movement with a lock, and disables the
 * monster's move colliders. UpdateJump then advances the arc each frame until it lands and snaps
 * to ground. OnEnd and OnBreak snap once more if needed, restore colliders and release the lock.
 */
using System;
using System.Collections.Generic;
using GHGameKit;
using UnityEngine;
using UnityEngine.AI;
using JalveDex;

public class SkillActionMonsterJumpMove : SkillActionJumpToGround
{
    private const float DefaultJumpHeight = 0.5f;
    private const float DefaultJumpSpeed = 17f;
    private const float MinJumpSpeed = 0.01f;
    private const float MinJumpDuration = 0.05f;
    private const float MaxJumpDuration = 5f;
    private const float MaxWaitStartAniSeconds = 5f;
    private const float LandingNavSampleRadius = 3f;
    private const float LandingRetryLogSeconds = 1f;
    /// <summary>
    /// Peak height of the arc above the straight line between start and end.
    /// </summary>
    private float m_fJumpHeight = 0.5f;
    private float m_fSpeed = 17f;
    private Vector3 m_vStartPos;
    private Vector3 m_vEndPos;
    private bool IsJumpOver = false;
    private float m_fJumpDuration = 1f;
    /// <summary>
    /// Arc progress from 0 to 1; it drives both the horizontal lerp and the height.
    /// </summary>
    private float normalizedTime = 0f;
    private bool IsStart = false;
    private bool IsCanStart = false;
    private float m_fStartTime = 0f;
    /// <summary>
    /// Time the start animation began; OnUpdate stops waiting for that animation after 5 seconds.
    /// </summary>
    protected float m_fAinStartTime = 0f;
    private RaycastHit raycastHit;
    /// <summary>
    /// Landing flags: tried gates the first retry log, snapped stops further snapping, and
    /// exit-tried limits the exit snap to a single attempt.
    /// </summary>
    private bool m_bLandingSnapTried = false;
    private bool m_bLandingSnapped = false;
    private bool m_bExitLandingSnapTried = false;
    private float m_fLastLandingRetryLogTime = 0f;
    private int m_jumpMovePauseLockId;
    /// <summary>
    /// The lock id is kept so the release uses the same id as the acquire; the flag makes both
    /// operations run at most once per lock.
    /// </summary>
    private bool m_jumpMovePauseLocked = false;
    private ActionStatus AcStatus;
    /// <summary>
    /// Parallel lists: index i holds a disabled collider and its enabled state before the jump.
    /// </summary>
    private readonly List<Collider> m_jumpDisabledColliders = new List<Collider>();
    private readonly List<bool> m_jumpDisabledColliderStates = new List<bool>();
    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction pActionCfg ,SActionParam param)
    {
        // Any move-pause lock still held from an earlier start is released before the new run
        // begins.
        ReleaseJumpMovePauseLock();
        base.OnStart(pOwner, pSkill, pActionCfg, param);
        if (m_pActionCfg.m_nJumpToGroundHeight == 0)
        {
            m_fJumpHeight = DefaultJumpHeight;
        }
        else
        {
            // Config value scaled by 0.01, so 150 gives a height of 1.5.
            m_fJumpHeight = m_pActionCfg.m_nJumpToGroundHeight * 0.01f;
        }
		m_fAinStartTime = gamePlay.m_time;
		m_fSpeed = DefaultJumpSpeed;
        if (m_pActionCfg.m_szJumpInfo.Length >= 1)
			m_fSpeed = m_pActionCfg.m_szJumpInfo[0] * 0.01f;
        // Speeds of 0.01 or less, NaN or infinity fall back to the default of 17.
        if (m_fSpeed <= MinJumpSpeed || float.IsNaN(m_fSpeed) || float.IsInfinity(m_fSpeed))
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] invalid jump speed, use default speed. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, speed:{m_fSpeed}, defaultSpeed:{DefaultJumpSpeed}. Planner please check m_szJumpInfo[0].");
            m_fSpeed = DefaultJumpSpeed;
        }
        m_vStartPos = m_pOwner.transform.position;
        IsStart = false;
        IsJumpOver = false;
        normalizedTime = 0f;
        m_bLandingSnapTried = false;
        m_bLandingSnapped = false;
        m_bExitLandingSnapTried = false;
        m_fLastLandingRetryLogTime = 0f;
        // Sets IsCanStart and m_vEndPos; the debug log below reports both.
        CheckCanStart();
        string posParam = m_pActionCfg.m_szPosParam == null ? string.Empty : string.Join(",", m_pActionCfg.m_szPosParam);
        Debug.Log($"[SkillActionJumpMove] trigger skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, pickSuccess:{IsCanStart}, posType:{m_pActionCfg.m_nPosType}, posParam:{posParam}, startPos:{m_vStartPos}, hasTagPos:{bGetTagPos}, tagPos:{pTagPos}, endPos:{m_vEndPos}");
        // With no usable end point the weapon is shown again and no warning area is made; later
        // updates then report Success at once.
        if (!IsCanStart)
        {
            m_pOwner.ShowWeaponBySkillEnd(true);
            return;
        }
        //表现
        CreateWarnArea(m_vEndPos);
    }
    /// <summary>
    /// Only clears IsReadyIng, which OnUpdate waits on after the jump itself reports Success.
    /// </summary>
    public override void AinEndEvent(object nAinIndex)
    {
        IsReadyIng = false;
    }
    public override ActionStatus OnUpdate()
    {
        AcStatus = CheckJumpState();
        if (AcStatus == ActionStatus.Success && IsReadyIng)
        {
            // While waiting for the start animation to end, keep the character on the ground,
            // and give up after a timeout instead of waiting forever.
            TrySnapToGround("wait start ani");
            if (gamePlay.m_time - m_fAinStartTime > MaxWaitStartAniSeconds)
            {
                Debug.LogError($"[SkillActionMonsterJumpMove] wait start ani timeout. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, ownerPos:{m_pOwner?.transform.position}, startPos:{m_vStartPos}, endPos:{m_vEndPos}, jumpDuration:{m_fJumpDuration}, landingSnapped:{m_bLandingSnapped}. Planner please check start ani event.");
                IsReadyIng = false;
                return AcStatus;
            }
            return ActionStatus.Running;
        }
        return AcStatus; 
    }
    private ActionStatus CheckJumpState()
    {
        // No valid end point means there is nothing to animate, so the action succeeds at once.
        if (!IsCanStart)
        {
            return ActionStatus.Success;
        }
        if (IsStart)
        {
            UpdateJump();
        }
        // The arc is advanced before the base update is asked for the status.
        return base.OnUpdate();
    }
    public override void OnSkillPauseResume(float pausedDuration)
    {
        base.OnSkillPauseResume(pausedDuration);
        // Both timestamps move forward by the effective pause, so time-based checks such as the 5
        // second wait leave the paused span out.
        m_fStartTime += GetEffectiveSkillPauseDuration(pausedDuration, m_fStartTime);
        m_fAinStartTime += GetEffectiveSkillPauseDuration(pausedDuration, m_fAinStartTime);
    }
    private void UpdateJump()
    {
        if (IsJumpOver)
        {
            TrySnapToGround("jump over retry");
            return;
        }
        // Progress uses Unity frame time; with a 0.5 s duration, a 0.02 s frame adds 0.04.
        normalizedTime += Time.deltaTime / m_fJumpDuration;
        if (normalizedTime > 1)
        {
            // Clamped to exactly 1 so the final position lands on m_vEndPos; the warning area is
            // broken over the network at this moment.
            normalizedTime = 1;
            IsJumpOver = true;
            m_pOwner.skillControllerNetwork.TargetBreakWarnArea(m_pSkill.m_pSkillKey, netId);
        }

        var jumpVectorPos = Vector3.Lerp(m_vStartPos, m_vEndPos, normalizedTime);
        // Sine of pi times progress is 0 at both ends and 1 at the midpoint, so at t = 0.5 the
        // owner is m_fJumpHeight above the line.
        jumpVectorPos.y += m_fJumpHeight * Mathf.Sin(3.14159f * normalizedTime);
        m_pOwner.transform.position = jumpVectorPos;
        // A config with the no-ground flag set keeps the raw arc end and skips snapping.
        if (IsJumpOver && m_pActionCfg.m_nJumpEndNoGround == 0)
        {
            TrySnapToGround("jump over");
        }
    }
    /// <summary>
    /// Reports grounded only after the arc has finished.
    /// </summary>
    public override bool OnCheckGround()
    {
        return IsJumpOver;
    }
    public override void OnEnd(ActionStatus status)
    {
        // Each exit path undoes what JumpStart took; the restore and the release do nothing if
        // already done.
        SnapToGroundOnExit("OnEnd", status);
        RestoreJumpCollision();
        ReleaseJumpMovePauseLock();
        base.OnEnd(status);
    }
    public override void OnBreak()
    {
        SnapToGroundOnExit("OnBreak", ActionStatus.Failure);
        RestoreJumpCollision();
        ReleaseJumpMovePauseLock();
        base.OnBreak();
	}
	public override void JumpStart()
    {
        // The start is sampled again here because the owner may have moved between OnStart and the
        // start event.
        m_vStartPos = m_pOwner.transform.position;
        if (!IsCanStart)
        {
            return;
        }
        // Example: 8.5 units at speed 17 gives 0.5 s; results are held between 0.05 and 5 s, and
        // zero or invalid values become 0.05.
        m_fJumpDuration = Vector3.Distance(m_vStartPos, m_vEndPos) / m_fSpeed;
        if (m_fJumpDuration <= 0f || float.IsNaN(m_fJumpDuration) || float.IsInfinity(m_fJumpDuration))
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] invalid jump duration, use min duration. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, startPos:{m_vStartPos}, endPos:{m_vEndPos}, speed:{m_fSpeed}, duration:{m_fJumpDuration}. Planner please check jump distance and speed.");
            m_fJumpDuration = MinJumpDuration;
        }
        else if (m_fJumpDuration > MaxJumpDuration)
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] jump duration too long, clamp duration. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, startPos:{m_vStartPos}, endPos:{m_vEndPos}, speed:{m_fSpeed}, duration:{m_fJumpDuration}, maxDuration:{MaxJumpDuration}. Planner please check jump distance and speed.");
            m_fJumpDuration = MaxJumpDuration;
        }
        else if (m_fJumpDuration < MinJumpDuration)
        {
            m_fJumpDuration = MinJumpDuration;
        }
        // Movement lock and collider disabling come before IsStart, so exit handling can undo them
        // once the jump is running.
        AcquireJumpMovePauseLock();
        DisableJumpCollision();
        normalizedTime = 0f;
        IsJumpOver = false;
        IsStart = true;
		m_fStartTime = gamePlay.m_time;
    }
    private void DisableJumpCollision()
    {
        // Earlier records are restored first, so a repeated start never saves an already disabled
        // state as the original.
        RestoreJumpCollision();

        var monster = m_pOwner as Monster;
        // Only a Monster owner has its capsule and the MovePushPlayerCover child collider
        // disabled; other owners only trigger the error log.
        AddJumpDisabledCollider(monster != null ? monster.capsule : null);
        var movePushCover = monster != null && monster.m_pModel != null ? monster.m_pModel.transform.Find("MovePushPlayerCover") : null;
        AddJumpDisabledCollider(movePushCover != null ? movePushCover.GetComponent<Collider>() : null);
        if (m_jumpDisabledColliders.Count <= 0)
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] jump collision disable failed, no move collider found. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, startPos:{m_vStartPos}, endPos:{m_vEndPos}. Planner please check monster prefab capsule.");
        }
    }
    private void AddJumpDisabledCollider(Collider collider)
    {
        // Nulls and duplicates are skipped so each collider is recorded and restored once.
        if (collider == null || m_jumpDisabledColliders.Contains(collider))
        {
            return;
        }
        m_jumpDisabledColliders.Add(collider);
        m_jumpDisabledColliderStates.Add(collider.enabled);
        collider.enabled = false;
    }
    private void RestoreJumpCollision()
    {
        for (int i = 0; i < m_jumpDisabledColliders.Count; i++)
        {
            var collider = m_jumpDisabledColliders[i];
            if (collider != null)
            {
                // Colliders destroyed in the meantime are skipped; the rest get their saved state
                // back, not simply true.
                collider.enabled = m_jumpDisabledColliderStates[i];
            }
        }

        m_jumpDisabledColliders.Clear();
        m_jumpDisabledColliderStates.Clear();
    }
    private void AcquireJumpMovePauseLock()
    {
        if (m_jumpMovePauseLocked)
        {
            return;
        }
        var aiTree = m_pOwner?.AITree;
        if (aiTree == null)
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] move pause lock failed, owner AITree is null. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}.");
            return;
        }

        // The network id is preferred and the action id is the fallback; a zero id means no lock
        // is taken.
        m_jumpMovePauseLockId = netId != 0 ? netId : m_nActionId;
        if (m_jumpMovePauseLockId == 0)
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] move pause lock failed, lock id is zero. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}.");
            return;
        }

        aiTree.SetMovePauseLock(m_jumpMovePauseLockId, true, true);
        m_jumpMovePauseLocked = true;
    }
    private void ReleaseJumpMovePauseLock()
    {
        if (!m_jumpMovePauseLocked)
        {
            return;
        }
        var aiTree = m_pOwner?.AITree;
        if (aiTree != null)
        {
            // Release sets the lock with this id on and then off.
            aiTree.SetMovePauseLock(m_jumpMovePauseLockId, true, true);
            aiTree.SetMovePauseLock(m_jumpMovePauseLockId, false, false);
        }
        else
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] move pause unlock failed, owner AITree is null. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, lockId:{m_jumpMovePauseLockId}.");
        }
        m_jumpMovePauseLocked = false;
        m_jumpMovePauseLockId = 0;
    }
    private bool TrySnapToGround(string source)
    {
        // Returns true without moving when the no-ground flag is set or a snap already happened,
        // so callers may retry every frame.
        if (m_pActionCfg == null || m_pActionCfg.m_nJumpEndNoGround != 0)
        {
            return true;
        }
        if (m_bLandingSnapped)
        {
            return true;
        }
        // The first failure always logs; after that, failures log at most once per second.
        bool shouldLogRetry = !m_bLandingSnapTried || gamePlay.m_time - m_fLastLandingRetryLogTime >= LandingRetryLogSeconds;
        m_bLandingSnapTried = true;
        Vector3 currentPos = m_pOwner.transform.position;
        // First choice: a spherecast on NpcWalkLayer below the owner, which changes only the
        // height and keeps x and z.
        if (Fun.GetSpherecastHit(m_pOwner.m_pPhysicsScene, currentPos, GameLayer.NpcWalkLayer, out raycastHit, 15f))
        {
            // Keep the low NpcWalkLayer detection, but never treat cover or building colliders as
            // the landing floor. This avoids snapping a jump over a cover/wall back onto its top.
            if (!IsCoverOrBuilding(raycastHit.collider))
            {
                Vector3 landingPos = currentPos;
                landingPos.y = raycastHit.point.y;
                m_pOwner.transform.position = landingPos;
                m_bLandingSnapped = true;
                return true;
            }

            Debug.LogError($"[SkillActionMonsterJumpMove] ignore cover/building landing hit. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, source:{source}, currentPos:{currentPos}, hitPoint:{raycastHit.point}, hitLayer:{raycastHit.collider.gameObject.layer}, hitName:{raycastHit.collider.name}, startPos:{m_vStartPos}, endPos:{m_vEndPos}. Planner please check jump target and cover collision.");
        }

        Vector3 samplePos;
        // Second choice: the nearest NavMesh point within 3 units of the owner, which replaces the
        // whole position.
        if (TrySampleLandingNavMesh(currentPos, out samplePos))
        {
            m_pOwner.transform.position = samplePos;
            m_bLandingSnapped = true;
            Debug.LogError($"[SkillActionMonsterJumpMove] snap landing by NavMesh sample. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, source:{source}, before:{currentPos}, after:{samplePos}, startPos:{m_vStartPos}, endPos:{m_vEndPos}. Planner please check NpcWalkLayer floor.");
            return true;
        }

        // Last choice: a NavMesh point near the planned end point.
        if (TrySampleLandingNavMesh(m_vEndPos, out samplePos))
        {
            m_pOwner.transform.position = samplePos;
            m_bLandingSnapped = true;
            Debug.LogError($"[SkillActionMonsterJumpMove] snap landing by end NavMesh sample. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, source:{source}, before:{currentPos}, after:{samplePos}, startPos:{m_vStartPos}, endPos:{m_vEndPos}. Planner please check NpcWalkLayer floor.");
            return true;
        }
        if (shouldLogRetry)
        {
            m_fLastLandingRetryLogTime = gamePlay.m_time;
            Debug.LogError($"[SkillActionMonsterJumpMove] snap landing failed. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, source:{source}, currentPos:{currentPos}, startPos:{m_vStartPos}, endPos:{m_vEndPos}, jumpDuration:{m_fJumpDuration}. Planner please check NpcWalkLayer floor and NavMesh.");
        }
        return false;
    }
    private void SnapToGroundOnExit(string source, ActionStatus status)
    {
        // A jump interrupted before IsJumpOver never snapped to the ground. Try once on exit
        // so the owner is not left in the air.
        if (!IsStart || m_bLandingSnapped || m_bExitLandingSnapTried)
        {
            return;
        }

        // Marked before trying, so OnEnd and OnBreak together make at most one exit attempt.
        m_bExitLandingSnapTried = true;
        if (!TrySnapToGround(source))
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] exit before landing snap failed. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, source:{source}, status:{status}, ownerPos:{m_pOwner?.transform.position}, startPos:{m_vStartPos}, endPos:{m_vEndPos}, normalizedTime:{normalizedTime}, isJumpOver:{IsJumpOver}. Planner please check NpcWalkLayer floor and NavMesh.");
        }
    }
    private bool TrySampleLandingNavMesh(Vector3 sampleFrom, out Vector3 samplePos)
    {
        samplePos = Vector3.zero;
        var aiMgr = m_pOwner?.m_GamePlay?.m_aiManager;
        var lockStepAgent = m_pOwner?.AITree?.LockStepAgent;
        // The owner's agent area mask is used when there is one; otherwise all NavMesh areas are
        // searched.
        int areaMask = lockStepAgent != null ? lockStepAgent.areaMask : NavMesh.AllAreas;
        return aiMgr != null && aiMgr.GetSampleNavMeshPosition(sampleFrom, LandingNavSampleRadius, areaMask, out samplePos);
    }
    private bool IsCoverOrBuilding(Collider collider)
    {
        if (collider == null)
        {
            return false;
        }
        int layer = collider.gameObject.layer;
        // Only layer numbers 7 and 15 count; the landing and end point checks refuse floors on
        // these layers.
        return layer == 7 || layer == 15;
    }
    private bool TryResolveJumpEndPos(Vector3 startPos, Vector3 rawEndPos, out Vector3 resolvedEndPos)
    {
        resolvedEndPos = rawEndPos;

        RaycastHit hit;
        // An end point with no NpcWalkLayer hit below it is rejected outright.
        if (!Fun.GetSpherecastHit(m_pOwner.m_pPhysicsScene, rawEndPos, GameLayer.NpcWalkLayer, out hit, 15f))
        {
            Debug.LogError($"[SkillActionMonsterJumpMove] jump end has no floor hit. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, startPos:{startPos}, rawEndPos:{rawEndPos}. Planner please check jump target floor.");
            return false;
        }
        // An ordinary floor keeps the raw end point unchanged.
        if (!IsCoverOrBuilding(hit.collider))
        {
            return true;
        }
        Vector3 samplePos;
        if (TrySampleLandingNavMesh(rawEndPos, out samplePos))
        {
            RaycastHit resolvedHit;
            // A sampled point fails only if its own spherecast hits cover or building; if that
            // cast hits nothing, the sample is still used.
            if (Fun.GetSpherecastHit(m_pOwner.m_pPhysicsScene, samplePos, GameLayer.NpcWalkLayer, out resolvedHit, 15f) &&
                IsCoverOrBuilding(resolvedHit.collider))
            {
                Debug.LogError($"[SkillActionMonsterJumpMove] sampled jump end still hits cover/building. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, startPos:{startPos}, rawEndPos:{rawEndPos}, samplePos:{samplePos}, hitLayer:{resolvedHit.collider.gameObject.layer}, hitName:{resolvedHit.collider.name}. Planner please check cover/building and NavMesh.");
                return false;
            }

            resolvedEndPos = samplePos;
            Debug.LogError($"[SkillActionMonsterJumpMove] resolve cover/building jump end by NavMesh sample. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, startPos:{startPos}, rawEndPos:{rawEndPos}, resolvedEndPos:{resolvedEndPos}, hitLayer:{hit.collider.gameObject.layer}, hitName:{hit.collider.name}, sampleRadius:{LandingNavSampleRadius}. Planner please check jump target.");
            return true;
        }

        Debug.LogError($"[SkillActionMonsterJumpMove] jump end is cover/building and cannot resolve nearby NavMesh. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, owner:{m_pOwner?.name}, startPos:{startPos}, rawEndPos:{rawEndPos}, hitPoint:{hit.point}, hitLayer:{hit.collider.gameObject.layer}, hitName:{hit.collider.name}, sampleRadius:{LandingNavSampleRadius}. End jump action.");
        return false;
    }
    private bool NeedValidateJumpEndPath()
    {
        // Path checking is enabled only when the second jump info entry equals 1.
        return m_pActionCfg.m_szJumpInfo.Length >= 2 && m_pActionCfg.m_szJumpInfo[1] == 1;
    }
    public void CheckCanStart()
    {
        // Cleared first so a failed lookup leaves the action unable to start.
        IsCanStart = false;
        m_vStartPos = m_pOwner.transform.position;
        if (!OnGetEndPos(m_vStartPos, out m_vEndPos))
        {
            return;
        }
        IsCanStart = true;
    }
    protected virtual bool OnGetEndPos(Vector3 vStartPos, out Vector3 vEndPos)
    {
        vEndPos = Vector3.zero;
        // Without a target position from the base class there is no end point.
        if (!bGetTagPos)
            return false;

        vEndPos = pTagPos;
        // Targets closer than 0.3 units are refused.
        if (Vector3.Distance(vEndPos, m_pOwner.transform.position) < 0.3f)
            return false;
        if (!TryResolveJumpEndPos(vStartPos, vEndPos, out vEndPos))
        {
            return false;
        }
        if (NeedValidateJumpEndPath())
        {
            Vector3 targetEndPos = vEndPos;
            List<Vector3> navPath = AIFun.GeNavMeshPath(vStartPos, vEndPos, null, true);
            if (navPath == null || navPath.Count < 2)
            {
                string posParam = m_pActionCfg.m_szPosParam == null ? string.Empty : string.Join(",", m_pActionCfg.m_szPosParam);
                Debug.LogError($"[SkillActionMonsterJumpMove] cannot find nav path. Please add NavMeshLink/OffMeshLink or configure monster link ability. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, posType:{m_pActionCfg.m_nPosType}, posParam:{posParam}, owner:{m_pOwner?.name}, startPos:{vStartPos}, tagEndPos:{targetEndPos}, pathCount:{(navPath == null ? 0 : navPath.Count)}");
                return false;
            }
            Vector3 navEndPos = navPath[navPath.Count - 1];
            // The path end is raised by 0.2 before comparing. Example: a target of (10,0,10) and a
            // path end of (10.4,0,10.3) are 0.5 apart horizontally and 0.2 vertically, so the end
            // becomes (10.4,0.2,10.3).
            navEndPos.y += 0.2f;
            // If the path ends more than 1 unit away on either the horizontal or vertical axis,
            // the resolved target is kept and the mismatch is only logged.
            if (Vector2.Distance(new Vector2(targetEndPos.x, targetEndPos.z), new Vector2(navEndPos.x, navEndPos.z)) > 1f ||
                Mathf.Abs(targetEndPos.y - navEndPos.y) > 1f)
            {
                string posParam = m_pActionCfg.m_szPosParam == null ? string.Empty : string.Join(",", m_pActionCfg.m_szPosParam);
                Debug.LogError($"[SkillActionMonsterJumpMove] nav path end is not target, keep target as jump end. Please add NavMeshLink/OffMeshLink or configure monster link ability. skillId:{m_pSkill?.m_nSkillId}, actionId:{m_nActionId}, posType:{m_pActionCfg.m_nPosType}, posParam:{posParam}, owner:{m_pOwner?.name}, startPos:{vStartPos}, tagEndPos:{targetEndPos}, pathEndPos:{navEndPos}");
            }
            else
            {
                vEndPos = navEndPos;
            }
        }
        return true;
    }
}
