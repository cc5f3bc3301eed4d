/*
 * Applies a lingering area effect. Each frame it re-centres on its own transform, puts buffs on
 * the targets a tag query finds whenever the buff interval allows, and deals damage to them on a
 * separate cooldown. Init must run before Start and LateUpdate, because it builds the source tag
 * and the damage cooldown from the data's snapshot. Start arms both timers so that the first frame
 * fires, and it schedules the end when a sustain time is set. Once the owner data stops being
 * valid, the controller warns once, disables itself and ends.
 */
using Battle;
using UnityEngine;
using JalveDex;

public class DamageContinueousCtrl : ObjectEntityCtrl
{
    /// <summary>
    /// Set in Init by casting the entity data; LateUpdate does nothing while it is null.
    /// </summary>
    DamageContinueousData m_pData;
    SkillTagFrom          m_pSkillTagFrom;
    SkillTagCenter        m_pSkillTagCenter;
    System.Collections.Generic.List<TargetableObj> m_szTag;
    /// <summary>
    /// Damage cooldown in milliseconds, taken once from the data's snapshot interval rather than
    /// read from m_nCD on every tick.
    /// </summary>
    int                                            m_nCD;
    /// <summary>
    /// Each of these flags limits its log to one message per controller instance, so a broken setup
    /// does not log every frame.
    /// </summary>
    bool                                           m_hasLoggedInvalidOwnerData;
    bool                                           m_hasLoggedDamageConfigError;

    public override void Init(ObjectEntity pObject, ObjectEntityData pData)
    {
        base.Init(pObject, pData);
        m_pData           = m_pEntityData as DamageContinueousData;
        m_pSkillTagFrom   = new SkillTagFrom();
        m_pData.ApplySourceSnapshotTo(m_pSkillTagFrom);
        m_nCD = m_pData.GetSnapshotInterval(m_pData.m_nCD);
    }
    public override void Start()
    {
        // Starting 1000 seconds in the past makes both elapsed checks pass on the first
        // LateUpdate, so buffs and damage apply at once unless an interval exceeds 1,000,000 ms.
        m_fLastDamageTime    = -1000.0f;
        m_fLastAddBuffTime   = -1000.0f;
        base.Start();
        if (m_pEntityData.nSustaintime > 0)
        {
            // The end is scheduled on the owner's timer and its handle is kept in m_pWaitEnd; with
            // no positive sustain time nothing is scheduled here.
            m_pWaitEnd       = GamePlay.GetOwner(gameObject).m_timer.DelayMilliseconds(m_pEntityData.nSustaintime,ShowEnd);
        }
    }
    float m_fLastDamageTime = 0.0f;
    float m_fLastAddBuffTime = 0.0f;
    public void LateUpdate()
    {
        if (m_pData == null || m_gamePlay == null)
        {
            return;
        }
        if (!IsOwnerDataValid())
        {
            StopForInvalidOwnerData("LateUpdate.OwnerDataInvalid");
            return;
        }
        // Writing the current position back into the data keeps the query centre in step with a
        // moving entity before both queries run.
        m_pData.m_pPosition = transform.position;
        int nTagRadius;
        int nTagParam;
        // Buffs go on every buff interval; the damage tick below keeps its own interval. Time is in
        // seconds and the intervals are in milliseconds, hence the factor of 1000.
        if (m_pData.m_szBuff != null && m_pData.m_szBuff.Length > 0
            && (m_gamePlay.m_time - m_fLastAddBuffTime) * 1000.0f >= m_pData.m_nAddBuffInterval)
        {
            m_pData.GetSnapshotRangeBonus(out nTagRadius, out nTagParam);
            m_pSkillTagCenter    = new SkillTagCenter().SetData(m_pData.m_pPosition,this.transform.forward,this.transform.right,this.transform.rotation);
            // The integer radius is divided by 10000 before the query, so a radius of 25000
            // searches 2.5 units.
            m_szTag              = m_gamePlay.m_skillTargetMgr.GetTag(m_pSkillTagFrom,m_pData.m_nTagID,m_pSkillTagCenter,nTagRadius / 10000.0f ,0,null,default,nTagParam);
            int nTagCount        = m_szTag.Count;
            for (int i = 0; i < nTagCount; i++)
            {
                if (m_szTag[i] == null)
                {
                    continue;
                }

                m_pData.AddBuffBySnapshot(m_pData.m_szBuff, m_szTag[i].m_TargetableObjectData, null);
            }
            m_fLastAddBuffTime   = m_gamePlay.m_time;
        }
        
        // Example: with m_nCD at 500 and the last tick at 3.2 s, a frame at 3.6 s gives 400 ms and
        // returns, while a frame at 3.7 s deals damage.
        if ((m_gamePlay.m_time - m_fLastDamageTime) * 1000.0f < m_nCD)
        {
            return;
        }
        m_pData.GetSnapshotRangeBonus(out nTagRadius, out nTagParam);
        m_fLastDamageTime  = m_gamePlay.m_time;
        m_pSkillTagCenter = new SkillTagCenter().SetData(m_pData.m_pPosition,this.transform.forward,this.transform.right,this.transform.rotation);
        m_szTag           = m_gamePlay.m_skillTargetMgr.GetTag(m_pSkillTagFrom,m_pData.m_nTagID,m_pSkillTagCenter,nTagRadius / 10000.0f,0,null,default,nTagParam);
        // Per-target resolution evaluates the damage config separately for each target; otherwise
        // the whole list goes to DoDamage with the shared m_pSkillDamageParam, and nothing happens
        // when that is null.
        if (m_pData.m_bResolveDamageByTarget)
        {
            DoDamageByTarget(m_szTag, m_pSkillTagCenter.m_pPos);
            return;
        }

        if (m_pData.m_pSkillDamageParam == null)
        {
            return;
        }
        DoDamage(m_szTag,m_pSkillTagCenter.m_pPos);
        
    }

    void DoDamageByTarget(System.Collections.Generic.List<TargetableObj> targets, Vector3 centerPos)
    {
        if (targets == null || targets.Count == 0)
        {
            return;
        }

        // The hit count is the list length including null entries, so three entries with one null
        // still give every valid target a count of 3 and add 3 to the live skill's cast count.
        int nHitCount = targets.Count;
        if (m_pData.CanUseLiveSkillDamage())
        {
            m_pData.m_pSkill.m_pSkillData.m_nCurrentCastHitCount += nHitCount;
        }
        for (int i = 0; i < targets.Count; i++)
        {
            TargetableObj target = targets[i];
            if (target == null)
            {
                continue;
            }

            DamageCfgParam pDamageCfgParam = GetDamageParam(target);
            if (pDamageCfgParam == null)
            {
                continue;
            }
            pDamageCfgParam.m_nHitCount  = nHitCount;
            DoDamage(target, centerPos, pDamageCfgParam);
        }
    }

    /// <summary>
    /// Returns null both when the config yields nothing and when evaluating it throws; the caller
    /// then skips only that target, and only the first such failure is logged.
    /// </summary>
    DamageCfgParam GetDamageParam(TargetableObj target)
    {
        try
        {
            DamageCfgParam pDamageCfgParam = m_pData.m_pSkillActionCfg.GetDamageCfgParam(m_pData.m_pOwnerData, target.m_TargetableObjectData);
            if (pDamageCfgParam == null)
            {
                LogDamageConfigError(target, "damage param null");
            }

            return pDamageCfgParam;
        }
        catch (System.Exception exception)
        {
            LogDamageConfigError(target, "expression failed", exception);
            return null;
        }
    }

    /// <summary>
    /// Later calls return early, so only the first bad target's ids are reported, with 0 for any id
    /// that cannot be reached.
    /// </summary>
    void LogDamageConfigError(TargetableObj target, string reason, System.Exception exception = null)
    {
        if (m_hasLoggedDamageConfigError)
        {
            return;
        }

        m_hasLoggedDamageConfigError = true;
        Debug.LogError(
            $"[DamageContinueousCtrl] damage config invalid. reason={reason}, entityId={m_pData?.Id ?? 0}, " +
            $"skillId={m_pData?.m_pSkill?.m_nSkillId ?? m_pData?.m_nSkillID ?? 0}, actionId={m_pData?.m_pSkillActionCfg?.m_nID ?? 0}, " +
            $"targetId={target?.Id ?? 0}. Planner please fix m_pDamageCfgParam. exception={exception}");
    }

    /// <summary>
    /// Owner data is usable only with a source snapshot and a built SkillTagFrom, and, when the
    /// entity is set to die with its owner, only while that owner is not dead.
    /// </summary>
    bool IsOwnerDataValid()
    {
        if (m_pData == null)
        {
            return false;
        }

        if (!m_pData.m_bHasSourceSnapshot)
        {
            return false;
        }

        if (m_pData.m_bDestroyOnOwnerDeath && Fun.IsDeath(m_pData.m_pOwnerData?.m_pTargetableObj))
        {
            return false;
        }

        return m_pSkillTagFrom != null;
    }

    void StopForInvalidOwnerData(string reason)
    {
        if (!m_hasLoggedInvalidOwnerData)
        {
            m_hasLoggedInvalidOwnerData = true;
            Debug.LogWarning(BattleLogContext.Line(
                "[DamageContinueousCtrl]",
                reason,
                $"entityId={m_pData?.Id ?? 0}, skillId={m_pData?.m_pSkill?.m_nSkillId ?? m_pData?.m_nSkillID ?? 0}, " +
                $"actionId={m_pData?.m_pSkillActionCfg?.m_nID ?? 0}, destroyOnOwnerDeath={m_pData?.m_bDestroyOnOwnerDeath}, " +
                $"hasSourceSnapshot={m_pData?.m_bHasSourceSnapshot}, ownerDataNull={m_pData?.m_pOwnerData == null}, " +
                $"ownerObjNull={m_pData?.m_pOwnerData?.m_pTargetableObj == null}, skillNull={m_pData?.m_pSkill == null}",
                BattleLogContext.GamePlay(m_gamePlay),
                BattleLogContext.Target("owner", m_pData?.m_pOwnerData?.m_pTargetableObj),
                BattleLogContext.Obj("entity", gameObject)));
        }

        // Disabling the component stops further LateUpdate calls before EndOK ends the entity.
        enabled = false;
        EndOK();
    }
}
