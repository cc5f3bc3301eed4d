/*
 * Drives a bouncing strike on the server: a networked flying entity travels to a slash point on
 * the current target, damages it and plays a slash effect, pauses for the configured wait, then
 * picks the next target near the one just hit. OnStart spawns the entity and computes the strike
 * budget, speed and per-target cap. OnUpdate is then polled each frame, alternating between
 * waiting and moving until the budget is spent, no target remains or a time limit passes.
 * SlashTarget, GetNextSlashTag and GetTargetList share the per-target hit counts, the last hit
 * position and m_pStartPos. OnFree stores the leftover strike count and clears per-run state, and
 * OnEnd despawns the entity.
 */
using System.Collections.Generic;
using GHGameKit;
using Mirror;
using UnityEngine;
using JalveDex;

public class SkillActionRefract : SkillActionBase
{

    private const string DamageTextIdKey = "m_nDamageTextId";

    private ActionRefractEntity m_pFlyEffect;
    private Transform m_pTagTransform;

    /// <summary>
    /// Origin of the current flight leg; SlashTarget moves it to each struck slash point, so it is
    /// both the height reference for the slash effect and the point the next slash point is
    /// measured from.
    /// </summary>
    private Vector3 m_pStartPos;
    /// <summary>
    /// Position of the last struck target, used by GetTargetList as the search centre for the next
    /// target.
    /// </summary>
    private Vector3 m_vLastTargetCenterPos;

    private int m_nMaxTimes;

    private float m_fCurSpeed;

    /// <summary>
    /// While true, OnUpdate only counts m_fWaitTimer down (in seconds) and does not move the
    /// entity.
    /// </summary>
    private bool m_bWaitingNext = false;
    private float m_fWaitTimer = 0f;
    private int m_nTotalTimes = 0;
    private int m_nPerMaxTimes = 0;
    /// <summary>
    /// Hits per target Id during this run; compared against m_nPerMaxTimes to drop targets that
    /// have been struck often enough.
    /// </summary>
    private Dictionary<int, int> m_szSlashTimes = new Dictionary<int, int>();

    private int[] m_szDamageTextId;
    private bool m_bForceFinish = false;
    private int m_nRangeAddDis = 0;

    public override void OnStart(Character pTarget, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pTarget, pSkill, ActionCfg, param);
        m_bForceFinish = false;
        // Read before the target check so the damage text ids are set even when the action ends
        // early.
        m_szDamageTextId = GetDamageTextIds();

        if (pTag == null)
        {
            Fun.YJErr("Cant't find target.");
            return;
        }
        m_pStartPos = pTagPos;
        m_pFlyEffect = CreateEntity(m_pOwner);
        m_pFlyEffect.transform.position = m_pStartPos;
        m_pFlyEffect.transform.rotation = m_pOwner.transform.rotation;
        m_pFlyEffect.transform.LookAt(pTag.transform);
        NetworkServer.Spawn(m_pFlyEffect.gameObject);
        m_pFlyEffect.TargetInit(m_pActionCfg.m_nFlyEntityId);
        // Picks the slash point farthest from the start position, so the first leg crosses the
        // target.
        m_pTagTransform = GetSlashtPoint(pTag, m_pStartPos);

        // Total strike budget: the configured count plus a skill attribute bonus.
        m_nMaxTimes = m_pActionCfg.m_nMaxCount + SkillManager.GetSkillAttValue(m_pOwner.m_TargetableObjectData, m_pSkill.m_pSkillData, 890);

        // Speed is stored in hundredths; a config value of 500 gives 5 units per second, because
        // OnUpdate moves speed times deltaTime each frame.
        m_fCurSpeed = m_pActionCfg.m_nSpeed * 0.01f;
        m_nRangeAddDis = SkillManager.GetSkillAttValue(m_pOwner.m_TargetableObjectData, m_pSkill.m_pSkillData, 891);
        // Per-target cap is the larger of the configured count and the attribute value, so the
        // attribute can raise but never lower it.
        m_nPerMaxTimes = System.Math.Max(m_pActionCfg.m_nOnceRefractCount, SkillManager.GetSkillAttValue(m_pOwner.m_TargetableObjectData, m_pSkill.m_pSkillData, 892));
    }

    private ActionRefractEntity CreateEntity(Character owner)
    {
        ActionRefractEntity effect = owner.m_GamePlay.m_entityManager.CreateSkillActionEntity<ActionRefractEntity>("ActionRefractEntity");
        return effect;
    }

    public override ActionStatus OnUpdate()
    {
        if (m_bForceFinish)
            return ActionStatus.Success;

        // Time limit grows with the budget. Example: 5 strikes with a 200 ms wait gives 5 * (0.2 +
        // 1) + 1 = 7 s; 2 strikes with no wait gives 3 s, which the floor raises to 6 s.
        float maxRunTime = Mathf.Max(6.0f, m_nMaxTimes * (m_pActionCfg.m_nSlashWaitTime * 0.001f + 1.0f) + 1.0f);
        if (gamePlay.m_time - m_startTime > maxRunTime)
        {
            GHLog.Error($"[SkillActionRefract] force finish to avoid stuck. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.m_nID}, totalTimes={m_nTotalTimes}, maxTimes={m_nMaxTimes}, maxRunTime={maxRunTime:F2}, hasTarget={pTag != null}, hasSlashPoint={m_pTagTransform != null}");
            return ActionStatus.Success;
        }

        // Waiting phase: once the timer runs out the next target is chosen, but movement only
        // resumes on the following frame.
        if (m_bWaitingNext)
        {
            m_fWaitTimer -= Time.deltaTime;
            if (m_fWaitTimer <= 0)
            {
                m_bWaitingNext = false;
                m_fWaitTimer = 0;
                GetNextSlashTag();
            }
            return ActionStatus.Running;
        }

        if (m_pFlyEffect == null)
            return ActionStatus.Success;

        if (m_nTotalTimes >= m_nMaxTimes)
            return ActionStatus.Success;

        // A dead target is replaced at once, skipping any remaining wait; the action ends if no
        // replacement or slash point is found.
        if (Fun.IsDeath(pTag))
        {
            m_bWaitingNext = false;
            m_fWaitTimer = 0;
            GetNextSlashTag();
            if (pTag == null || m_pTagTransform == null)
            {
                return ActionStatus.Success;
            }
        }
        if (pTag == null || m_pTagTransform == null)
            return ActionStatus.Success;

        Vector3 currentPos = m_pFlyEffect.transform.position;
        Vector3 toTarget = m_pTagTransform.position - currentPos;
        float moveStep = Time.deltaTime * m_fCurSpeed;
        // Arrival: if the remaining distance fits in this frame's step, the entity snaps onto the
        // slash point and strikes, which starts the wait.
        if (toTarget.sqrMagnitude <= moveStep * moveStep)
        {
            // When already on the point, the direction is undefined, so the owner's facing is used
            // instead.
            Vector3 hitDir = toTarget.sqrMagnitude > 0.0001f ? toTarget.normalized : m_pOwner.transform.forward;
            m_pFlyEffect.transform.position = m_pTagTransform.position;
            SlashTarget(pTag, hitDir);
            m_vLastTargetCenterPos = pTag.transform.position;
            return ActionStatus.Running;
        }

        Vector3 moveDir = toTarget.normalized;
        Vector3 newPos = currentPos + moveDir * moveStep;

        Vector3 newDir = (m_pTagTransform.position - newPos).normalized;
        float angle = Fun.Angle2(moveDir, newDir);
        // A reported turn of more than 150 degrees between the step direction and the direction
        // left to the point also counts as a hit, though the entity still moves to newPos.
        if (angle > 150f)
        {
            SlashTarget(pTag, moveDir);
            m_vLastTargetCenterPos = pTag.transform.position;
        }

        m_pFlyEffect.transform.position = newPos;
        m_pFlyEffect.transform.LookAt(newPos);
        return ActionStatus.Running;
    }

    private void SlashTarget(TargetableObj pTag, Vector3 pDir)
    {
        // Count is kept per target Id; it feeds the per-target cap in GetTargetList.
        if (m_szSlashTimes.ContainsKey(pTag.Id))
            m_szSlashTimes[pTag.Id]++;
        else
            m_szSlashTimes.Add(pTag.Id, 1);

        m_nTotalTimes++;
        // The running strike total is written to the owner's attribute before
        // ChangeAttrBySlashCount runs.
        m_pOwner.m_TargetableObjectData.m_pAttr[2147483629].m_realValue = m_nTotalTimes;
        ChangeAttrBySlashCount();

        // Damage failures are logged and swallowed so the strike still counts, the effect still
        // plays and the chain continues.
        try
        {
            List<TargetableObj> targetList = new List<TargetableObj>();
            targetList.Add(pTag);
            DoDamage(targetList, m_pTagTransform.position);
        }
        catch (System.Exception ex)
        {
            GHLog.Error($"[SkillActionRefract] DoDamage failed, action will continue. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.m_nID}, targetId={pTag?.Id}, msg={ex.Message}");
        }

        // Picks the effect variant by height change since the last leg: 2 when level, 3 when the
        // point is more than 0.5 higher, 1 when more than 0.5 lower. Example: start y 1.0, point y
        // 1.8 gives 0.8 and variant 3.
        float f1 = Mathf.Abs(m_pTagTransform.position.y - m_pStartPos.y);
        int dir = 2;
        if (m_pTagTransform.position.y > m_pStartPos.y)
        {
            if (f1 > 0.5)
            {
                dir = 3;
            }
        }
        else if (m_pTagTransform.position.y < m_pStartPos.y)
        {
            if (f1 > 0.5)
            {
                dir = 1;
            }
        }



        Vector3 slashEffectPos = GetSlashEffectPosition(pTag);
        try
        {
            m_pFlyEffect.PlaySlashEffect(m_pActionCfg.m_nSlashEffId, dir, new NetworkPos(slashEffectPos), Vector3.zero);
        }
        catch (System.Exception ex)
        {
            GHLog.Error($"[SkillActionRefract] PlaySlashEffect failed, action will continue. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.m_nID}, effectId={m_pActionCfg?.m_nSlashEffId}, msg={ex.Message}");
        }
        // The struck point becomes the next leg's origin, and the wait is converted from
        // milliseconds to seconds.
        m_pStartPos = m_pTagTransform.position;
        m_bWaitingNext = true;
        m_fWaitTimer = m_pActionCfg.m_nSlashWaitTime * 1f / 1000f;

    }

    /// <summary>
    /// For a monster with a capsule, returns the point on the capsule's side facing the caster
    /// horizontally, kept at the slash point's height; other targets and bad capsules fall back to
    /// the slash point.
    /// </summary>
    private Vector3 GetSlashEffectPosition(TargetableObj target)
    {
        Vector3 fallbackPos = m_pTagTransform.position;
        Monster monster = target as Monster;
        if (monster == null) return fallbackPos;

        CapsuleCollider capsule = monster.capsule;
        if (capsule == null)
        {
            GHLog.Error($"[SkillActionRefract] target monster is missing CapsuleCollider, use slash point. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.m_nID}, targetId={target.Id}");
            return fallbackPos;
        }

        Vector3 center = capsule.transform.TransformPoint(capsule.center);
        Vector3 dir = m_pOwner.transform.position - center;
        dir.y = 0f;
        if (dir.sqrMagnitude <= 0.0001f)
        {
            GHLog.Error($"[SkillActionRefract] caster overlaps target capsule center, use slash point. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.m_nID}, targetId={target.Id}");
            return fallbackPos;
        }

        // World radius uses the larger scale of the two axes perpendicular to the capsule's axis.
        // Example: radius 0.5, lossyScale (2, 1, 3) on the Y axis gives max(2, 3) * 0.5 = 1.5.
        Vector3 scale = capsule.transform.lossyScale;
        float scaleRadius;
        switch (capsule.direction)
        {
            case 0://X axis
                scaleRadius = Mathf.Max(Mathf.Abs(scale.y), Mathf.Abs(scale.z));
                break;
            case 2://Z axis
                scaleRadius = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
                break;
            default://Y axis
                scaleRadius = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.z));
                break;
        }

        float worldRadius = capsule.radius * scaleRadius;
        if (worldRadius <= 0.001f)
        {
            GHLog.Error($"[SkillActionRefract] target capsule radius is invalid, use slash point. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.m_nID}, targetId={target.Id}, radius={capsule.radius}, scale={scale}");
            return fallbackPos;
        }

        Vector3 slashPos = center + dir.normalized * worldRadius;
        slashPos.y = fallbackPos.y;
        return slashPos;
    }

    /// <summary>
    /// Returns the non-null slashing point farthest from fromPos, or null when there are none;
    /// starting at -1 lets even a point at distance zero be chosen.
    /// </summary>
    private Transform GetSlashtPoint(TargetableObj obj, Vector3 fromPos)
    {
        if (obj?.m_pCharacterNode?.m_slashingPoints == null) return null;

        Transform farthestPoint = null;
        float farthestDistSq = -1f;
        foreach (Transform t in obj.m_pCharacterNode.m_slashingPoints)
        {
            if (t == null)
            {
                continue;
            }

            float distSq = (t.position - fromPos).sqrMagnitude;
            if (distSq > farthestDistSq)
            {
                farthestDistSq = distSq;
                farthestPoint = t;
            }
        }

        return farthestPoint;
    }

    private void GetNextSlashTag()
    {
        m_bWaitingNext = false;
        InitTarget();
        pTag = GetTarget();
        if (pTag != null)
        {
            // The slash point is measured from m_pStartPos, the previous strike point, before that
            // field is overwritten with the entity's current position.
            m_pTagTransform = GetSlashtPoint(pTag, m_pStartPos);
            m_pStartPos = m_pFlyEffect.transform.position;
        }
        else
        {
            m_pTagTransform = null;
        }
    }

    protected long[] DoDamage(List<TargetableObj> szTagList, Vector3 pCenterPos)
    {
        DoSkillDamageParam param = new DoSkillDamageParam();
        param.Clear();
        // A missing damage config logs and returns three zeros, so the strike still counts without
        // dealing damage.
        param.skillDamage = m_pActionCfg.GetDamageCfgParam(m_pOwner.m_TargetableObjectData);
        if (param.skillDamage == null)
        {
            GHLog.Error(string.Format(
                "SkillActionRefract damage config invalid. skillId={0}, actionId={1}. Planner please fix m_pDamageCfgParam in SkillAction.",
                m_pSkill.m_nSkillId, m_pActionCfg.m_nID));
            return new long[3] { 0, 0, 0 };
        }
        // The first text id is used as the single id, and the whole array is passed along as well.
        param.skillDamage.m_nDamageTextId = m_szDamageTextId[0];
        param.skillDamage.m_szDamageTextId = m_szDamageTextId;
        param.pDamageCenterPos = pCenterPos;
        param.nSkillActionID = m_pActionCfg.m_Id;
        return m_pSkill.DOSkillDamge(param, szTagList);
    }

    private int[] GetDamageTextIds()
    {
        int[] values = m_pActionCfg.GetDamageTextIds();
        // Any non-empty array is accepted; otherwise a three-element array is returned so
        // DoDamage's first-entry read still has a value.
        if (values.Length > 0)
            return values;

        GHLog.Error(string.Format(
            "SkillActionRefract damage text config invalid. skillId={0}, actionId={1}. Planner please set m_nDamageTextId as normalId,critId,headId.",
            m_pSkill.m_nSkillId, m_pActionCfg.m_nID));
        return new int[3] { 0, 0, 0 };

    }

    protected override List<TargetableObj> GetTargetList()
    {
        // Before any strike the base search is used; afterwards targets are searched around the
        // last struck target using the change-target config and the extra range.
        if (m_nTotalTimes <= 0)
            return base.GetTargetList();

        SkillTagCenter skillTagCenter = new SkillTagCenter().SetData(m_vLastTargetCenterPos);

        GamePlay gamePlay = m_pOwner.m_GamePlay;
        SetFindTarget(gamePlay.m_skillTargetMgr.GetTag(gamePlay.m_skillTagFrom.SetData(m_pOwner, m_pSkill),
            m_pActionCfg.m_nChangeTargetId, skillTagCenter, 0f, 0, null, default(SkillAimContext), m_nRangeAddDis));

        // Targets already struck m_nPerMaxTimes times are dropped. Example: with a cap of 2, a
        // target hit twice is no longer a candidate.
        for (int i = m_szFindTarget.Count - 1; i >= 0; i--)
        {
            TargetableObj target = m_szFindTarget[i];
            if (m_szSlashTimes.TryGetValue(target.Id, out int value))
            {
                if (value >= m_nPerMaxTimes)
                {
                    RemoveFindTarget(target);
                }
            }
        }

        // A living current target still in range stays the only candidate, so it is struck
        // repeatedly until it hits the cap; otherwise the current target is removed when other
        // candidates remain.
        if (pTag != null && m_szFindTarget.Contains(pTag) && !Fun.IsDeath(pTag))
        {
            ClearFindTarget();
            AddFindTarget(pTag);
        }
        else
        {
            if (m_szFindTarget.Count > 1)
            {
                RemoveFindTarget(pTag);
            }
        }

        return m_szFindTarget;
    }

    protected override void OnFree()
    {
        base.OnFree();
        // Leftover budget is written before m_nTotalTimes is reset; the strike-count attribute is
        // then cleared.
        m_pOwner.m_TargetableObjectData.m_pAttr[2147483630].m_realValue = m_nMaxTimes - m_nTotalTimes;
        m_pOwner.m_TargetableObjectData.m_pAttr[2147483629].m_realValue = 0;
        m_bWaitingNext = false;
        m_fWaitTimer = 0;
        m_nTotalTimes = 0;
        m_szSlashTimes.Clear();
        m_bForceFinish = false;
        m_nRangeAddDis = 0;
    }

    public override void OnEnd(ActionStatus status)
    {
        base.OnEnd(status);
        // The entity was spawned on the server in OnStart, so it is destroyed through
        // NetworkServer before the end event fires.
        if (m_pFlyEffect != null)
        {
            NetworkServer.Destroy(m_pFlyEffect.gameObject);
            m_pFlyEffect = null;
        }
        FightEventHelper.ExecuteSkillEvent(FightEventHelper.FightEventFormType.SkillRefractEnd,
            m_pOwner.m_TargetableObjectData, null);
    }

    /// <summary>
    /// Only while the owner is in state 141: the state value gives an attribute id and an
    /// expression id, and the expression's result, truncated to an int, is added as a temporary
    /// attribute.
    /// </summary>
    private void ChangeAttrBySlashCount()
    {
        if (StateHelper.IsInState(m_pOwner.m_TargetableObjectData, 141) == 1)
        {
            ListIntStateValue lt = StateHelper.GetValue(m_pOwner.m_TargetableObjectData, 141) as ListIntStateValue;
            int curAttrId = lt.value[0];
            int exp = lt.value[1];

            if (!ExpressionHelper.TryGetExpression(exp, out double v, m_pOwner.m_TargetableObjectData))
            {
                GHLog.Error("未找到修改影击伤害表达式");
                return;
            }

            int d = (int)v;
            m_pOwner.m_TargetableObjectData.m_pAttr.AddTempAttrs(new int[] { curAttrId, d }, bSetTempAttrEvent: true);
        }
    }
}
