/*
 * Drives a dash skill action that only runs for a Partner owner. OnStart validates the config,
 * finds a flat XZ direction toward the selected target point (or the partner's forward), snaps the
 * partner to ground, applies facing and registers the move with the partner. OnUpdate then
 * advances at a per-second speed each frame. Each step sweeps the body capsule against the wall
 * layer and the monster layer so the partner stops just short of obstacles, re-projects onto
 * ground and rejects positions that overlap walls. Swept monsters can trigger a configured hit
 * action once each per run, distance travelled raises one event per whole unit, and OnEnd/OnBreak
 * unregister the move.
 */
using System.Collections.Generic;
using OneOf;
using UnityEngine;

/// <summary>
/// The two physics result buffers are shared between wall and monster queries; this works because
/// each query's results are read completely before the next query overwrites them.
/// </summary>
public class SkillActionPlayerMove : SkillActionBase
{
    /// <summary>
    /// A query that returns exactly this many results may have dropped more, so every query logs an
    /// overflow when its count equals this value.
    /// </summary>
    private const int MaxHitCount = 32;
    /// <summary>
    /// Serves as the small-value threshold for distances and speed, and also as the 0.001 factor
    /// that scales m_nSustaintime in OnUpdate.
    /// </summary>
    private const float MinMoveDistance = 0.001f;
    /// <summary>
    /// Squared threshold, so a direction shorter than 0.01 counts as invalid.
    /// </summary>
    private const float MinDirectionSqrMagnitude = 0.0001f;
    /// <summary>
    /// The ground ray starts 10 above the probed point and travels 100 down, so ground is found
    /// only between 10 above and 90 below it.
    /// </summary>
    private const float GroundRayStartHeight = 10f;
    private const float GroundRayDistance = 100f;
    /// <summary>
    /// Gap left in front of a swept wall hit; it is also subtracted from the body radius in the
    /// wall overlap test.
    /// </summary>
    private const float WallStopSkin = 0.03f;
    private const string FaceOffsetKey = "m_nFaceOffset";
    /// <summary>
    /// Each distance event covers PlayerMoveDistanceStep world units and reports 100 as its
    /// centimetre step; m_nMoveDis is likewise scaled by 0.01 in GetMoveDistance.
    /// </summary>
    private const int PlayerMoveDistanceStepCm = 100;
    private const float PlayerMoveDistanceStep = 1f;
    /// <summary>
    /// Single-layer bit masks: layer 14 is used for ground projection and layer 9 for monster
    /// queries.
    /// </summary>
    private const int GroundLayerMask = 1 << 14;
    private const int MonsterLayerMask = 1 << 9;

    private JalveDex.Partner m_partner;
    private Vector3 m_rawTargetPosition;
    /// <summary>
    /// Normalized horizontal direction, fixed in OnStart for the whole run; facing may differ by
    /// the face offset, but movement always follows this.
    /// </summary>
    private Vector3 m_moveDir;
    private float m_moveSpeed;
    private float m_totalMoveDistance;
    /// <summary>
    /// Sum of the planned per-frame distances, compared against m_totalMoveDistance to decide when
    /// the dash is complete.
    /// </summary>
    private float m_movedDistance;
    private float m_actionStartTime;
    /// <summary>
    /// Last position that passed both ground projection and the wall overlap check; OnUpdate snaps
    /// back here when the current position is found inside a wall.
    /// </summary>
    private Vector3 m_lastSafePosition;
    /// <summary>
    /// Number of distance events already fired, so each whole unit is reported once.
    /// </summary>
    private int m_moveDistanceEventCount;
    /// <summary>
    /// Set by CancelByPassive and read at the top of OnUpdate, which then finishes with Success.
    /// </summary>
    private bool m_cancelByPassive;
    /// <summary>
    /// Becomes true only after every OnStart check passes; while false, OnUpdate ends immediately
    /// with Success.
    /// </summary>
    private bool m_hasValidMove;

    private readonly RaycastHit[] m_hitResults = new RaycastHit[MaxHitCount];
    private readonly Collider[] m_overlapResults = new Collider[MaxHitCount];
    private readonly List<JalveDex.TargetableObj> m_hitTargets = new List<JalveDex.TargetableObj>();
    /// <summary>
    /// Monsters that already ran the move-hit action during this run; cleared in OnStart so a
    /// monster triggers it at most once per run even if it is swept on several frames.
    /// </summary>
    private readonly HashSet<JalveDex.TargetableObj> m_moveHitActionDoneTargets = new HashSet<JalveDex.TargetableObj>();
    /// <summary>
    /// Nearest contact distance of each collected monster for the current frame, rebuilt by
    /// CollectHitMonsters.
    /// </summary>
    private readonly Dictionary<JalveDex.TargetableObj, float> m_hitTargetDistances = new Dictionary<JalveDex.TargetableObj, float>();

    public override void OnStart(JalveDex.Character pOwner, SkillBase pSkill,
        JalveDex.DRCPNSkillAction actionCfg, SActionParam param)
    {
        // The base call runs first; ResolveRawTargetPosition reads bGetTagPos and pTagPos as they
        // stand after it.
        base.OnStart(pOwner, pSkill, actionCfg, param);

        // The exit below comes before the progress fields are reset, but OnUpdate also returns
        // Success while m_partner is null, so the action ends on its first update.
        m_partner = pOwner as JalveDex.Partner;
        if (m_partner == null)
        {
            Debug.LogError(string.Format("SkillActionPlayerMove only supports Partner. skillId={0}, actionId={1}",
                pSkill?.m_nSkillId, actionCfg != null ? (int?)actionCfg.Id : null));
            return;
        }

        m_cancelByPassive = false;
        m_hasValidMove = false;
        m_moveHitActionDoneTargets.Clear();
        m_actionStartTime = gamePlay.m_time;
        m_movedDistance = 0f;
        m_moveDistanceEventCount = 0;
        // Must be computed before ResolveRawTargetPosition, whose forward fallback projects this
        // distance ahead of the partner.
        m_totalMoveDistance = GetMoveDistance(pOwner, pSkill, actionCfg);
        // This and every later failure returns with m_hasValidMove still false, so no movement
        // happens and OnUpdate reports Success.
        if (m_totalMoveDistance <= MinMoveDistance)
        {
            Debug.LogError(string.Format(
                "SkillActionPlayerMove invalid move distance. skillId={0}, actionId={1}, moveDis={2}. Planner please configure m_nMoveDis.",
                pSkill?.m_nSkillId, actionCfg != null ? (int?)actionCfg.Id : null, actionCfg?.m_nMoveDis));
            return;
        }

        m_rawTargetPosition = ResolveRawTargetPosition(m_partner);
        if (!TryResolveMoveDirection(m_partner.transform.position, m_rawTargetPosition, out m_moveDir))
        {
            return;
        }

        // Rotates the move direction about Y by the offset in degrees, changing only facing: an
        // offset of 90 turns a move direction of (0,0,1) into a face direction of (1,0,0).
        Vector3 faceDir = Quaternion.Euler(0f, GetFaceOffset(), 0f) * m_moveDir;
        faceDir.y = 0f;
        if (faceDir.sqrMagnitude <= MinDirectionSqrMagnitude)
        {
            Debug.LogError(string.Format(
                "SkillActionPlayerMove invalid face dir after face offset. skillId={0}, actionId={1}, rawTarget={2}, faceOffset={3}. Planner please check config.",
                pSkill?.m_nSkillId, actionCfg != null ? (int?)actionCfg.Id : null, m_rawTargetPosition, GetFaceOffset()));
            return;
        }

        faceDir.Normalize();
        // The speed depends on the final distance, so it is taken after distance bonuses are
        // applied.
        m_moveSpeed = GetMoveSpeed(pOwner, pSkill, actionCfg, m_totalMoveDistance);
        if (m_moveSpeed <= MinMoveDistance)
        {
            Debug.LogError(string.Format(
                "SkillActionPlayerMove invalid move speed. skillId={0}, actionId={1}, speed={2}, moveDis={3}. Planner please configure speed.",
                pSkill?.m_nSkillId, actionCfg != null ? (int?)actionCfg.Id : null, m_moveSpeed, actionCfg?.m_nMoveDis));
            return;
        }

        // The start is snapped to ground first, so the wall check and later sweeps all begin from
        // a ground-level capsule.
        if (!TryProjectMoveGround(m_partner.transform.position, out Vector3 startGroundPosition))
        {
            LogProjectGroundFailed(m_partner.transform.position);
            return;
        }

        if (TryOverlapWall(startGroundPosition, out Collider wallCollider))
        {
            Debug.LogError(string.Format(
                "SkillActionPlayerMove start overlaps wall. skillId={0}, actionId={1}, ownerPos={2}, groundPos={3}, wall={4}. Action will end.",
                pSkill?.m_nSkillId, actionCfg != null ? (int?)actionCfg.Id : null,
                m_partner.transform.position, startGroundPosition, wallCollider?.name));
            return;
        }

        // 玩家不走固定终点，只算方向
        pTagPos = startGroundPosition + (m_moveDir * m_totalMoveDistance);
        // pTagPos becomes the full-distance point along m_moveDir from the snapped start,
        // regardless of obstacles; bGetTagPos marks it as resolved.
        bGetTagPos = true;
        m_partner.transform.position = startGroundPosition;
        m_lastSafePosition = startGroundPosition;
        ApplyFacing(m_partner, faceDir);
        m_hasValidMove = true;
        // The partner is registered only after all checks pass; OnEnd and OnBreak call
        // EndPlayerActionMove whenever m_partner is set.
        m_partner.BeginPlayerActionMove(this);
    }

    /// <summary>
    /// Each frame: re-snap the current position, bail to the safe position if inside a wall, clip
    /// the frame step by the wall sweep and then by the monster sweep, snap the candidate to
    /// ground, reject it if it overlaps a wall, then commit and raise distance events.
    /// </summary>
    public override ActionStatus OnUpdate()
    {
        if (!m_hasValidMove || m_partner == null || m_cancelByPassive || Fun.IsDeath(m_partner))
            return ActionStatus.Success;

        if (m_moveSpeed <= MinMoveDistance)
            return ActionStatus.Success;

        float remainDistance = m_totalMoveDistance - m_movedDistance;
        if (remainDistance <= MinMoveDistance)
            return ActionStatus.Success;

        // The sustain limit is m_nSustaintime scaled by 0.001 against gamePlay.m_time; for example
        // 1500 ends the action 1.5 after it started. A value of 0 or less disables the limit.
        if (m_nSustaintime > 0 && (gamePlay.m_time - m_actionStartTime) >= m_nSustaintime * MinMoveDistance)
        {
            return ActionStatus.Success;
        }

        // A frame with no elapsed time keeps the action running without moving.
        float deltaTime = Mathf.Max(Time.deltaTime, 0f);
        if (deltaTime <= 0f)
            return ActionStatus.Running;

        // The partner is probed where it stands now, since other code may have moved it since the
        // last frame.
        if (!TryProjectMoveGround(m_partner.transform.position, out Vector3 currentGroundPosition))
        {
            LogProjectGroundFailed(m_partner.transform.position);
            return ActionStatus.Success;
        }

        if (TryOverlapWall(currentGroundPosition, out Collider currentWallCollider))
        {
            Debug.LogError(string.Format(
                "SkillActionPlayerMove current position overlaps wall, fallback to last safe position. skillId={0}, actionId={1}, ownerPos={2}, fallbackPos={3}, wall={4}.",
                m_pSkill?.m_nSkillId, m_pActionCfg?.Id, m_partner.transform.position, m_lastSafePosition, currentWallCollider?.name));
            // Restores the last committed position and ends the action rather than continuing from
            // inside a wall.
            m_partner.transform.position = m_lastSafePosition;
            return ActionStatus.Success;
        }

        // moveSpeed 是秒速，先按本帧时间折算本帧移动距离
        float moveDistance = Mathf.Min(m_moveSpeed * deltaTime, remainDistance);
        // Example: speed 6 and deltaTime 0.02 give 0.12, clipped to a remaining 0.05 if that is
        // smaller. A step at or below the threshold is skipped but the action keeps running.
        if (moveDistance <= MinMoveDistance)
            return ActionStatus.Running;

        // 先找墙/怪，如果命中就只走到障碍物前，避免穿过去
        bool hitWall = TryHitWall(currentGroundPosition, m_moveDir, moveDistance, out float wallMoveDistance);
        float moveAfterWall = hitWall ? Mathf.Min(moveDistance, wallMoveDistance) : moveDistance;

        // The monster sweep uses the wall-clipped distance, so monsters beyond a wall are never
        // collected.
        bool hitMonster = TryHitMonster(currentGroundPosition, m_moveDir, moveAfterWall, out float monsterMoveDistance);
        float moveAfterHit = hitMonster ? Mathf.Min(moveAfterWall, monsterMoveDistance) : moveAfterWall;

        Vector3 candidatePosition = currentGroundPosition + (m_moveDir * moveAfterHit);
        if (!TryProjectMoveGround(candidatePosition, out Vector3 groundPosition))
        {
            LogProjectGroundFailed(candidatePosition);
            return ActionStatus.Success;
        }

        if (TryOverlapWall(groundPosition, out Collider finalWallCollider))
        {
            Debug.LogError(string.Format(
                "SkillActionPlayerMove final position overlaps wall, keep last safe position. skillId={0}, actionId={1}, candidatePos={2}, finalPos={3}, safePos={4}, wall={5}.",
                m_pSkill?.m_nSkillId, m_pActionCfg?.Id, candidatePosition, groundPosition, m_lastSafePosition, finalWallCollider?.name));
            // The partner is left where it was this frame and the action ends; m_lastSafePosition
            // is not changed.
            return ActionStatus.Success;
        }

        m_partner.transform.position = groundPosition;
        m_lastSafePosition = groundPosition;
        // Progress adds the planned step, not the distance between ground points, so slopes do not
        // change how far the dash counts.
        m_movedDistance += moveAfterHit;
        UpdateMoveDistanceEvent();

        // Any wall stop or stopping monster hit ends the dash after this frame's move, even if
        // distance remains.
        if (hitMonster || hitWall || m_movedDistance >= m_totalMoveDistance - MinMoveDistance)
            return ActionStatus.Success;

        return ActionStatus.Running;
    }

    public override void OnEnd(ActionStatus status)
    {
        if (m_partner != null)
            m_partner.EndPlayerActionMove(this);
        base.OnEnd(status);
    }

    public override void OnBreak()
    {
        if (m_partner != null)
            m_partner.EndPlayerActionMove(this);
        base.OnBreak();
    }

    /// <summary>
    /// Only raises the flag; the action stops on the next OnUpdate, and the reason text is not
    /// stored.
    /// </summary>
    public void CancelByPassive(string reason)
    {
        m_cancelByPassive = true;
    }

    private Vector3 ResolveRawTargetPosition(JalveDex.Partner partner)
    {
        // A target point already resolved by the time this runs is used as is.
        if (bGetTagPos)
            return pTagPos;

        Debug.LogError(string.Format(
            "SkillActionPlayerMove target pos failed, use forward fallback. skillId={0}, actionId={1}. Planner please check m_nPosType/m_szPosParam.",
            m_pSkill?.m_nSkillId, m_pActionCfg?.Id));
        // Fallback target: the full move distance straight along the partner's current forward.
        return partner.transform.position + partner.transform.forward * m_totalMoveDistance;
    }

    private bool TryResolveMoveDirection(Vector3 startPosition, Vector3 rawTargetPosition, out Vector3 moveDir)
    {
        // Only X and Z are kept, so height differences never tilt the dash.
        moveDir = new Vector3(rawTargetPosition.x - startPosition.x, 0f, rawTargetPosition.z - startPosition.z);
        if (moveDir.sqrMagnitude > MinDirectionSqrMagnitude)
        {
            moveDir.Normalize();
            return true;
        }

        Debug.LogError(string.Format(
            "SkillActionPlayerMove target direction invalid, use forward fallback. skillId={0}, actionId={1}, startPos={2}, rawTarget={3}. Planner please check selected point.",
            m_pSkill?.m_nSkillId, m_pActionCfg?.Id, startPosition, rawTargetPosition));

        // Second fallback is the partner's forward flattened onto XZ; false is returned only when
        // that is also near vertical or zero.
        moveDir = m_partner.transform.forward;
        moveDir.y = 0f;
        if (moveDir.sqrMagnitude > MinDirectionSqrMagnitude)
        {
            moveDir.Normalize();
            return true;
        }

        Debug.LogError(string.Format(
            "SkillActionPlayerMove forward fallback invalid. skillId={0}, actionId={1}, ownerPos={2}. Action will end.",
            m_pSkill?.m_nSkillId, m_pActionCfg?.Id, startPosition));
        return false;
    }

    private float GetMoveDistance(JalveDex.Character owner, SkillBase skill, JalveDex.DRCPNSkillAction actionCfg)
    {
        // Config distance is scaled by 0.01 and then by a per-ten-thousand bonus. Example:
        // m_nMoveDis 500 with a 2000 bonus gives 5 × 12000 / 10000 = 6.
        float distance = actionCfg.m_nMoveDis * 0.01f;
        int moveRangePer = 0;

        if (skill != null && skill.m_pSkillData != null)
        {
            moveRangePer = SkillManager.GetSkillAttValue(owner.m_TargetableObjectData, skill.m_pSkillData,
                (int)CollectAttrType.E_MPlayerMoveDistRangePer, 0);
            // The skill attribute and the per-skill/per-action range value add together into one
            // per-ten-thousand total.
            moveRangePer += owner.m_TargetableObjectData.GetPlayerMoveRangePer(skill.m_nSkillId, actionCfg.Id);
        }

        return distance * (10000f + moveRangePer) / 10000f;
    }

    private float GetMoveSpeed(JalveDex.Character owner, SkillBase skill, JalveDex.DRCPNSkillAction actionCfg, float distance)
    {
        // The speed from config is scaled by 0.01 and then by (10000 + value) / 10000. Example:
        // 800 with a value of -2000 gives 8 × 0.8 = 6.4; a positive value increases speed.
        float speed = actionCfg.GetMoveSpeed(owner.m_Data, distance);
        int moveSpeedReducePer = 0;

        if (skill != null && skill.m_pSkillData != null && skill.m_pSkillData.m_pAttr != null)
            moveSpeedReducePer = skill.m_pSkillData.m_pAttr.GetAttr((int)CollectAttrType.E_PLAYER_SKILL_MOVE_SPEED_REDUCE_PER, 0);

        return speed * 0.01f * (10000f + moveSpeedReducePer) / 10000f;
    }

    private float GetBodyRadius()
    {
        // The radius is at least 0.3, so thin models still sweep with a usable capsule.
        return Mathf.Max(m_partner.ModeWidth, 0.3f);
    }

    private float GetBodyHeight()
    {
        float radius = GetBodyRadius();
        // The height is kept at least 0.01 above the diameter so the capsule's two sphere centres
        // never invert. Example: radius 0.3 and ModeHeight 0.5 give 0.61.
        return Mathf.Max(m_partner.ModeHeight, radius * 2f + 0.01f);
    }

    private void ApplyFacing(JalveDex.Partner partner, Vector3 direction)
    {
        // Only yaw is changed; pitch and roll of the current rotation are kept. The new rotation
        // is also passed to the data manager when one exists.
        direction.y = 0f;
        if (direction.sqrMagnitude <= MinDirectionSqrMagnitude)
            return;

        Vector3 rotation = partner.transform.eulerAngles;
        rotation.y = Quaternion.LookRotation(direction.normalized).eulerAngles.y;
        partner.transform.eulerAngles = rotation;

        partner.m_pCharacterDataMgr?.SetRot(rotation);
    }

    private int GetFaceOffset()
    {
        // The private-map value wins; otherwise comparam index 1 is used, and 0 when that is
        // missing.
        if (TryGetPrivateInt(FaceOffsetKey, out int faceOffset))
            return faceOffset;
        return GetComParam(1, 0);
    }

    private void UpdateMoveDistanceEvent()
    {
        if (m_partner == null || m_pSkill == null || m_pActionCfg == null)
            return;

        // One event fires per whole unit reached. Example: moving from 0.8 to 2.4 with one event
        // already fired raises event 2 with distance 2; a frame that crosses several units fires
        // each of them in order.
        int reachedStepCount = Mathf.FloorToInt(m_movedDistance / PlayerMoveDistanceStep);
        if (reachedStepCount <= m_moveDistanceEventCount)
            return;

        int skillId = m_pSkill != null ? m_pSkill.m_pSkillKey.m_nSkillID : 0;
        int actionId = m_pActionCfg.Id;
        while (m_moveDistanceEventCount < reachedStepCount)
        {
            m_moveDistanceEventCount++;
            FightEventHelper.ExecutePlayerMoveDistanceEvent(
                m_partner.m_pData,
                skillId,
                actionId,
                m_moveDistanceEventCount,
                PlayerMoveDistanceStepCm,
                m_moveDistanceEventCount * PlayerMoveDistanceStep);
        }
    }

    private int GetComParam(int index, int defaultValue)
    {
        // Returns the default when the array is null or too short for the index.
        if (m_pActionCfg.m_szComParam == null || m_pActionCfg.m_szComParam.Length <= index)
            return defaultValue;
        return m_pActionCfg.m_szComParam[index];
    }

    private bool TryGetPrivateInt(string key, out int result)
    {
        result = 0;
        // Fails when there is no private map or the key is absent, leaving result at 0.
        if (m_pActionCfg?.m_private_map == null || !m_pActionCfg.m_private_map.TryGetValue(key, out OneOf<long, object> paramValue))
            return false;

        if (paramValue.TryPickT0(out long longValue, out _))
        {
            // A long value is cast with (int).
            result = (int)longValue;
            return true;
        }

        // An object value is accepted only if its text parses as an int; a null object fails the
        // parse.
        if (paramValue.TryPickT1(out object objValue, out _) && int.TryParse(objValue?.ToString(), out int intValue))
        {
            result = intValue;
            return true;
        }

        return false;
    }

    private bool TryProjectMoveGround(Vector3 sourcePos, out Vector3 groundPos)
    {
        PhysicsScene physicsScene = m_partner.gameObject.scene.GetPhysicsScene();
        Vector3 rayOrigin = sourcePos + Vector3.up * GroundRayStartHeight;
        // Raycast returns the closest hit, so the highest ground surface within 10 above the point
        // wins.
        if (physicsScene.Raycast(rayOrigin, Vector3.down, out RaycastHit hit, GroundRayDistance,
            GroundLayerMask, QueryTriggerInteraction.UseGlobal))
        {
            groundPos = hit.point;
            return true;
        }

        // On a miss the source point is returned unchanged together with false.
        groundPos = sourcePos;
        return false;
    }

    private void LogProjectGroundFailed(Vector3 candidatePos)
    {
        Debug.LogError(string.Format(
            "SkillActionPlayerMove project ground failed. skillId={0}, actionId={1}, ownerPos={2}, candidatePos={3}, moveDir={4}, moveDis={5}. Planner please check ground/map config.",
            m_pSkill?.m_nSkillId, m_pActionCfg?.Id, m_partner?.transform.position, candidatePos,
            m_moveDir, m_pActionCfg?.m_nMoveDis));
    }

    private bool TryHitWall(Vector3 startPosition, Vector3 moveDir, float moveDistance, out float wallMoveDistance)
    {
        // The full distance is the default when nothing blocks.
        wallMoveDistance = moveDistance;
        if (moveDistance <= MinMoveDistance)
            return false;

        PhysicsScene physicsScene = m_partner.gameObject.scene.GetPhysicsScene();
        // The sweep starts from the ground-level capsule at startPosition.
        GetBodyCapsule(startPosition, out Vector3 point1, out Vector3 point2, out float radius);
        int hitCount = physicsScene.CapsuleCast(point1, point2, radius, moveDir, m_hitResults,
            moveDistance, (int)GameLayer.checkwallLayer, QueryTriggerInteraction.UseGlobal);
        if (hitCount == MaxHitCount)
        {
            Debug.LogError(string.Format("SkillActionPlayerMove hit wall count overflow. skillId={0}, actionId={1}",
                m_pSkill?.m_nSkillId, m_pActionCfg?.Id));
        }

        // Takes the nearest blocking hit distance among the results, skipping null colliders and
        // ignorable push covers.
        float hitDistance = float.MaxValue;
        for (int i = 0; i < hitCount; i++)
        {
            Collider hitCollider = m_hitResults[i].collider;
            // Ignorable monster push covers share the wall layer but must not block the dash.
            if (hitCollider == null || JalveDex.MonsterMovePushPlayerCover.IsIgnorableMovePushPlayerCover(hitCollider))
                continue;
            hitDistance = Mathf.Min(hitDistance, m_hitResults[i].distance);
        }

        if (hitDistance == float.MaxValue)
            return false;

        // Stops WallStopSkin short of the hit, never negative. Example: a hit at 0.1 allows 0.07;
        // a hit at 0.02 allows 0.
        wallMoveDistance = Mathf.Max(0f, hitDistance - WallStopSkin);
        return true;
    }

    private bool TryOverlapWall(Vector3 position, out Collider wallCollider)
    {
        wallCollider = null;

        PhysicsScene physicsScene = m_partner.gameObject.scene.GetPhysicsScene();
        GetBodyCapsule(position, out Vector3 point1, out Vector3 point2, out float radius);
        // 自身墙体校验只检测墙层，不能用身体范围取所有碰撞体，否则地图边界等非墙碰撞会导致移动被误判失败
        float overlapRadius = Mathf.Max(MinMoveDistance, radius - WallStopSkin);

        // The tested capsule is the body radius minus WallStopSkin, floored at MinMoveDistance, so
        // radius 0.3 tests 0.27. Triggers are ignored here, while the sweeps use the global
        // trigger setting.
        int hitCount = physicsScene.OverlapCapsule(
            point1,
            point2,
            overlapRadius,
            m_overlapResults,
            (int)GameLayer.checkwallLayer,
            QueryTriggerInteraction.Ignore);
        if (hitCount == MaxHitCount)
        {
            Debug.LogError(string.Format("SkillActionPlayerMove overlap wall count overflow. skillId={0}, actionId={1}",
                m_pSkill?.m_nSkillId, m_pActionCfg?.Id));
        }

        // The first wall-layer collider that is not an ignorable push cover is reported.
        for (int i = 0; i < hitCount; i++)
        {
            Collider hitCollider = m_overlapResults[i];
            if (hitCollider == null || JalveDex.MonsterMovePushPlayerCover.IsIgnorableMovePushPlayerCover(hitCollider))
                continue;

            wallCollider = hitCollider;
            return true;
        }

        return false;
    }

    private void GetBodyCapsule(Vector3 position, out Vector3 point1, out Vector3 point2, out float radius)
    {
        // The capsule spans from position up to position plus body height: the lower sphere centre
        // sits one radius above position, the upper one a radius below the top.
        radius = GetBodyRadius();
        float height = GetBodyHeight();
        point1 = position + Vector3.up * radius;
        point2 = position + Vector3.up * (height - radius);
    }

    /// <summary>
    /// Returns whether the dash should stop at a monster this frame; hitMoveDistance is clamped to
    /// the nearest monster contact.
    /// </summary>
    private bool TryHitMonster(Vector3 startPosition, Vector3 moveDir, float moveDistance, out float hitMoveDistance)
    {
        hitMoveDistance = moveDistance;
        CollectHitMonsters(startPosition, moveDir, moveDistance, ref hitMoveDistance);
        if (m_hitTargets.Count == 0)
            return false;

        // 默认从怪物处停住；HitNotEnd 时穿过怪继续往前走
        bool stopAtHit = !(m_pActionCfg.m_nHitNotEnd == 1);
        // With no move-hit action, any monster found stops the dash, unless HitNotEnd is set.
        bool hasMoveHitAction = m_pActionCfg.m_szMoveHitAction != null && m_pActionCfg.m_szMoveHitAction.Length > 0;
        if (!hasMoveHitAction)
            return stopAtHit;

        bool didMoveHitAction = false;
        for (int i = 0; i < m_hitTargets.Count; i++)
        {
            JalveDex.TargetableObj hitTarget = m_hitTargets[i];
            // Monsters already handled in this run neither trigger again nor stop the dash; if all
            // collected monsters are handled, false is returned and the partner passes through.
            if (m_moveHitActionDoneTargets.Contains(hitTarget))
                continue;

            // When stopping, a monster more than 0.05 beyond the stop distance is left for a later
            // frame.
            if (stopAtHit && m_hitTargetDistances.TryGetValue(hitTarget, out float hitTargetDistance) &&
                hitTargetDistance > hitMoveDistance + 0.05f)
                continue;

            // The monster is marked as done before the controller check, so a failed dispatch is
            // not retried on later frames.
            m_moveHitActionDoneTargets.Add(hitTarget);
            didMoveHitAction = true;

            SActionParam param = CreateHitActionParam(hitTarget);
            if (m_pSkill == null || m_pSkill.m_pSkillCon == null)
            {
                Debug.LogError(string.Format("SkillActionPlayerMove move hit action failed, skill controller is null. skillId={0}, actionId={1}, hitTarget={2}",
                    m_pSkill?.m_nSkillId, m_pActionCfg?.Id, hitTarget?.name));
                continue;
            }

            // The move-hit action runs once per monster, with a parameter that targets only that
            // monster.
            m_pSkill.m_pSkillCon.DoSkillAction(m_pSkill, m_pActionCfg.m_szMoveHitAction, param);
        }

        // Even with stopAtHit, the dash continues when no new monster triggered the action this
        // frame.
        if (!didMoveHitAction)
            return false;

        return stopAtHit;
    }

    private SActionParam CreateHitActionParam(JalveDex.TargetableObj hitTarget)
    {
        // Without a source parameter, a fresh one with the Action source type and default fields
        // is used.
        SActionParam param = new SActionParam(m_sParam != null ? m_sParam.m_nFromType : ActionParamFromType.Action);
        if (m_sParam != null)
        {
            param.m_bIsMoveByForward = m_sParam.m_bIsMoveByForward;
            param.m_fEffectExtraScale = m_sParam.m_fEffectExtraScale;
            param.m_IgnorePreAcs = m_sParam.m_IgnorePreAcs;
            param.m_nBossSkillDir = m_sParam.m_nBossSkillDir;
            param.m_nDamageNum = m_sParam.m_nDamageNum;
            param.m_nDamageRate = m_sParam.m_nDamageRate;
            param.m_nExtraCallNum = m_sParam.m_nExtraCallNum;
            param.m_NpcParam = m_sParam.m_NpcParam;
            param.m_nUniqueID = m_sParam.m_nUniqueID;
            param.m_nWarnAreaId = m_sParam.m_nWarnAreaId;
            param.m_pEntityScale = m_sParam.m_pEntityScale;
            param.m_pEventParamObj = m_sParam.m_pEventParamObj;
            param.m_pObjectEntityData = m_sParam.m_pObjectEntityData;
            param.m_pOnceSkillDamageParam = m_sParam.m_pOnceSkillDamageParam;
            param.m_Projectile_Action = m_sParam.m_Projectile_Action;
            param.projectileInfo = m_sParam.projectileInfo;
            param.m_szCallObj = m_sParam.m_szCallObj;
            param.m_szCurCallTag = m_sParam.m_szCurCallTag;
            param.SetAimContext(m_sParam.m_pAimContext);
            if (m_sParam.m_bHasStartPos)
                param.SetStartPos(m_sParam.StartPos);
            // A position list takes precedence over a single position.
            if (m_sParam.m_bHasPosList)
                param.SetPosList(m_sParam.PosList);
            else if (m_sParam.m_bHasPos)
                param.SetPos(m_sParam.Pos);
            if (m_sParam.m_bHasDirEulerAngles)
                param.SetDirEulerAngles(m_sParam.DirEulerAngles);
            if (m_sParam.m_bHasDamageRate)
                param.SetDamageRate(m_sParam.m_nDamageRate);
        }

        // The target list is replaced so the hit action aims only at this monster.
        param.m_szTagObj = new List<JalveDex.TargetableObj>() { hitTarget };
        return param;
    }

    private void CollectHitMonsters(Vector3 startPosition, Vector3 moveDir, float moveDistance, ref float hitMoveDistance)
    {
        // Both collections are rebuilt on every call and describe the current frame only.
        m_hitTargets.Clear();
        m_hitTargetDistances.Clear();

        PhysicsScene physicsScene = m_partner.gameObject.scene.GetPhysicsScene();
        int monsterLayer = MonsterLayerMask;

        // Monsters already overlapping the body at the start are recorded at distance 0, which
        // clamps the stop distance to 0.
        AddOverlapMonsters(physicsScene, startPosition, monsterLayer, 0f, ref hitMoveDistance);

        // A near-zero distance checks only the starting overlap.
        if (moveDistance > MinMoveDistance)
        {
            GetBodyCapsule(startPosition, out Vector3 point1, out Vector3 point2, out float radius);
            int castHitCount = physicsScene.CapsuleCast(
                point1,
                point2,
                radius,
                moveDir,
                m_hitResults,
                moveDistance,
                monsterLayer,
                QueryTriggerInteraction.UseGlobal);
            if (castHitCount == MaxHitCount)
            {
                Debug.LogError(string.Format("SkillActionPlayerMove hit monster count overflow. skillId={0}, actionId={1}",
                    m_pSkill?.m_nSkillId, m_pActionCfg?.Id));
            }

            for (int i = 0; i < castHitCount; i++)
            {
                AddHitMonster(m_hitResults[i].collider, m_hitResults[i].distance, ref hitMoveDistance);
            }

            // Monsters overlapping the end of the step are recorded at the full step distance,
            // which a sweep can miss when they sit inside the end capsule.
            AddOverlapMonsters(physicsScene, startPosition + moveDir * moveDistance, monsterLayer, moveDistance, ref hitMoveDistance);
        }
    }

    private void AddOverlapMonsters(PhysicsScene physicsScene, Vector3 position, int monsterLayer,
        float hitDistance, ref float hitMoveDistance)
    {
        GetBodyCapsule(position, out Vector3 point1, out Vector3 point2, out float radius);
        int overlapHitCount = physicsScene.OverlapCapsule(
            point1,
            point2,
            radius,
            m_overlapResults,
            monsterLayer,
            QueryTriggerInteraction.UseGlobal);
        if (overlapHitCount == MaxHitCount)
        {
            Debug.LogError(string.Format("SkillActionPlayerMove overlap monster count overflow. skillId={0}, actionId={1}",
                m_pSkill?.m_nSkillId, m_pActionCfg?.Id));
        }

        for (int i = 0; i < overlapHitCount; i++)
        {
            AddHitMonster(m_overlapResults[i], hitDistance, ref hitMoveDistance);
        }
    }

    private void AddHitMonster(Collider collider, float hitDistance, ref float hitMoveDistance)
    {
        // Only living Monster targets are kept; other colliders on the layer are ignored.
        JalveDex.TargetableObj target = Fun.GetTargetableObj(collider != null ? collider.gameObject : null);
        if (target == null || target is not JalveDex.Monster || Fun.IsDeath(target))
            return;

        // A monster can arrive from several queries; the list keeps one entry for it and the
        // dictionary keeps its smallest distance.
        if (!m_hitTargets.Contains(target))
            m_hitTargets.Add(target);

        if (!m_hitTargetDistances.TryGetValue(target, out float oldDistance) || hitDistance < oldDistance)
            m_hitTargetDistances[target] = hitDistance;
        // The stop distance shrinks to the nearest contact, treating negative distances as 0.
        hitMoveDistance = Mathf.Min(hitMoveDistance, Mathf.Max(hitDistance, 0f));
    }
}
