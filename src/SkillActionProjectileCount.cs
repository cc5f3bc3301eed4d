/*
 * Fires a configured number of projectiles from a launcher for one skill action, choosing where
 * each shot starts and what it aims at. Initialization can fix target points early when the action
 * waits before firing. OnStart builds the launcher, works out the shot count and rate, and hands
 * it callbacks for the target, the aim point and the firing position, which it calls while
 * shooting. Target and launcher points are kept as lists with wrapping indexes, so shots cycle
 * through them. Freeing can be held back until the launcher's fire loop reports completion;
 * FreeProjectileState then returns every field to its initial value.
 */
using System;
using UnityEngine;
using JalveDex;
using System.Collections.Generic;
using OneOf;

public class SkillActionProjectileCount : SkillActionBase
{
    private TargetableObj m_pBulletTag = null;

    private bool m_bHaveBulletTagPos = false;

    /// <summary>
    /// Aim points in use; m_nBulletTagPosIndex is the next one to hand out and wraps with modulo.
    /// </summary>
    private Vector3[] m_szBulletTagPos = new Vector3[0];

    private int m_nBulletTagPosIndex = 0;

    protected TrueSync.SkillLauncher m_launcher;

    private Vector3 m_pBulletTagPos;

    private Vector3[] m_szLauncherPos = new Vector3[0];

    private int m_nLauncherPosIndex = 0;

    private bool m_bWaitAllShoot = true;

    /// <summary>
    /// -1 means no shot count is configured; InitLauncher then derives the count from the sustain
    /// time and shoot speed.
    /// </summary>
    private int m_nTotalTimes = -1;

    /// <summary>
    /// Set just before the launcher starts shooting and cleared by its completion callback; OnFree
    /// reads it to decide whether to defer.
    /// </summary>
    private bool m_bFireLoopRunning = false;

    private bool m_bFreeAfterFireLoop = false;

    /// <summary>
    /// True when aim points were resolved during InitSkillAction; GetTagPos then keeps cycling them
    /// instead of re-resolving.
    /// </summary>
    private bool m_bUsePreWaitTagPos = false;

    private bool m_skipSyncBecauseOwnerInvalid = false;

    private const string BTagFallbackPosTypeKey = "m_nBTagFallbackPosType";

    private const string BTagFallbackPosParamKey = "m_szBTagFallbackPosParam";

    private const string WaitAllShootKey = "m_nWaitAllShoot";

    private const string IgnoreOwnerCollisionKey = "m_nIgnoreOwnerCollision";

    /// <summary>
    /// Once the owner has been found destroyed, this action stops syncing to clients whatever the
    /// base class says.
    /// </summary>
    protected override bool SyncToClient => !m_skipSyncBecauseOwnerInvalid && base.SyncToClient;

    public override void InitSkillAction(Character pTarget, SkillBase pSkill, DRCPNSkillAction ActionCfg, object pExtData, SkillAction_End skillAction_End, SActionParam param)
    {
        // Per-use flags are cleared before base initialization; the pre-wait lookup runs after it
        // so the config and action parameters it reads are in place.
        m_skipSyncBecauseOwnerInvalid = false;
        m_bUsePreWaitTagPos = false;
        m_pBulletTag = null;
        base.InitSkillAction(pTarget, pSkill, ActionCfg, pExtData, skillAction_End, param);
        TryInitPreWaitTagPos();
    }

    private void TryInitPreWaitTagPos()
    {
        // Only actions with a positive wait get early aim points; without a wait, OnStart resolves
        // them when firing begins.
        if (m_pActionCfg == null || m_pActionCfg.m_nWaitMilSec <= 0 || isFree)
        {
            return;
        }

        try
        {
            // Any exception here is logged and swallowed, leaving m_bUsePreWaitTagPos false so
            // OnStart resolves the points again.
            InitBulletTagPos(true);
            if (!m_bHaveBulletTagPos || m_szBulletTagPos == null || m_szBulletTagPos.Length == 0)
            {
                return;
            }

            m_bUsePreWaitTagPos = true;
            LogProjectileDebug($"PreWaitTagPos pointCount={m_szBulletTagPos.Length}, waitMs={m_pActionCfg.m_nWaitMilSec}, sustainMs={m_nSustaintime}, warnAreaId={m_pActionCfg.m_nWarnAreaId}");
        }
        catch (Exception ex)
        {
            m_bUsePreWaitTagPos = false;
            GHGameKit.GHLog.Error($"[SkillActionProjectileCount] pre wait target pos failed. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.Id}, msg={ex.Message}. Planner please fix projectile target pos config.");
        }
    }

    public override void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        // A dead owner skips base start and the launcher entirely; the action is just marked
        // finished.
        if (Fun.IsDeath(pOwner))
        {
            FinishOnOwnerInvalid(pOwner, $"owner invalid before projectile start, launcherId={ActionCfg?.m_nLauhcherId}, actionId={ActionCfg?.Id}");
            return;
        }

        base.OnStart(pOwner, pSkill, ActionCfg, param);
        try
        {
            InitLauncher();
            if (m_launcher == null)
            {
                ForceFinishOnStart($"launcher init failed, launcherId={m_pActionCfg.m_nLauhcherId}, actionId={m_pActionCfg.Id}");
                return;
            }

            GetTag();
            // Points captured before the wait are reused; otherwise they are resolved now with the
            // index reset to the first point.
            if (!m_bUsePreWaitTagPos || !m_bHaveBulletTagPos)
            {
                InitBulletTagPos(true);
            }
            RefreshLauncherPos();
            LogProjectileDebug($"Shoot before launcher. launcherId={m_pActionCfg.m_nLauhcherId}, projectileId={m_launcher.projectileXml.Id}, totalTimes={m_nTotalTimes}, sustainMs={m_nSustaintime}, waitAllShoot={m_bWaitAllShoot}, shootSpeed={m_launcher.launcherXml.shootSpeed}");
            // Set before Shoot, so if the launcher reports completion during Shoot itself, the
            // callback still clears it afterwards.
            m_bFireLoopRunning = true;
            m_launcher.Shoot(GetTag, GetTagPos, m_nTotalTimes, OnLauncherFireComplete);
            LogProjectileDebug($"Shoot after launcher. fireLoopRunning={m_bFireLoopRunning}, freeAfterFireLoop={m_bFreeAfterFireLoop}, isFree={isFree}");
        }
        catch (Exception ex)
        {
            // A failed start has no running loop, so nothing may wait on a deferred free.
            m_bFireLoopRunning = false;
            m_bFreeAfterFireLoop = false;
            if (Fun.IsDeath(m_pOwner))
            {
                FinishOnOwnerInvalid(m_pOwner, $"owner invalid during projectile start, launcherId={m_pActionCfg.m_nLauhcherId}, actionId={m_pActionCfg.Id}, msg={ex.Message}");
            }
            else
            {
                ForceFinishOnStart($"projectile start exception, launcherId={m_pActionCfg.m_nLauhcherId}, actionId={m_pActionCfg.Id}, msg={ex.Message}");
            }
        }
    }

    private void FinishOnOwnerInvalid(Character owner, string reason)
    {
        // Only a destroyed owner (not merely a dead one) turns off client sync and the warning
        // area; either way the remaining duration drops to zero and the ready flag is cleared.
        if (Fun.IsDestroy(owner))
        {
            m_skipSyncBecauseOwnerInvalid = true;
            m_bHasWarnArea = false;
        }
        m_nSustaintime = 0;
        IsReadyIng = false;
    }

    private void ForceFinishOnStart(string reason)
    {
        GHGameKit.GHLog.Error($"[SkillActionProjectileCount] force finish to avoid stuck. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.Id}, reason={reason}");
        // Zeroing the duration and the ready flag lets the action end instead of waiting on a
        // launcher that never fired.
        m_nSustaintime = 0;
        IsReadyIng = false;
    }

    private TargetableObj GetTag()
    {
        // With m_nReGetTarget at 0 or below the first target is kept for the whole action; a
        // positive value runs targeting again on every call.
        if (m_pBulletTag != null && m_pActionCfg.m_nReGetTarget <= 0)
        {
            return m_pBulletTag;
        }

        InitTarget();
        m_pBulletTag = GetTarget();
        return m_pBulletTag;
    }

    /// <summary>
    /// resetIndex false keeps the current index, so re-resolving on each shot continues the
    /// rotation instead of restarting at the first point.
    /// </summary>
    private void InitBulletTagPos(bool resetIndex)
    {
        m_bHaveBulletTagPos = false;
        m_pBulletTagPos = Vector3.zero;
        m_szBulletTagPos = new Vector3[0];
        if (resetIndex)
        {
            m_nBulletTagPosIndex = 0;
        }

        Vector3[] tagPosList;
        // The primary position type is tried first; the fallback type and params come from the
        // action's private map and are used only when the fallback type is positive.
        if (TryGetBulletTagPosList(m_pActionCfg.m_nBTagPosType, m_pActionCfg.m_szBTagPosParam, out tagPosList))
        {
            SetBulletTagPosList(tagPosList);
            return;
        }

        var hasFallback = TryGetPrivateInt(BTagFallbackPosTypeKey, out var fallbackPosType) && fallbackPosType > 0;
        if (hasFallback)
        {
            var fallbackPosParam = GetPrivateIntArray(BTagFallbackPosParamKey);
            if (TryGetBulletTagPosList(fallbackPosType, fallbackPosParam, out tagPosList))
            {
                SetBulletTagPosList(tagPosList);
                return;
            }
        }

        // With both sources empty, m_bHaveBulletTagPos stays false and GetTagPos returns null.
        GHGameKit.GHLog.Error($"[SkillActionProjectileCount] bullet target pos failed. skillId={m_pSkill?.m_nSkillId}, actionId={m_pActionCfg?.Id}, primaryType={m_pActionCfg?.m_nBTagPosType}, fallbackType={(hasFallback ? fallbackPosType.ToString() : "none")}. Planner please fix projectile target pos config.");
    }

    private bool TryGetBulletTagPosList(int posType, int[] posParam, out Vector3[] tagPosList)
    {
        // Type 0 with no params means aim at the position the action already carries; if it
        // carries none, GetPos(0, params) is still tried.
        if (posType == 0 && (posParam == null || posParam.Length == 0) && TryGetCurrentActionPosList(out tagPosList))
        {
            return true;
        }

        tagPosList = GetPos(posType, posParam);
        return tagPosList != null && tagPosList.Length > 0;
    }

    private bool TryGetCurrentActionPosList(out Vector3[] tagPosList)
    {
        tagPosList = Array.Empty<Vector3>();
        if (m_sParam == null)
        {
            return false;
        }

        // A non-empty position list wins over a single position.
        if (m_sParam.m_bHasPosList && m_sParam.PosList != null && m_sParam.PosList.Length != 0)
        {
            tagPosList = m_sParam.PosList;
            return true;
        }

        if (m_sParam.m_bHasPos)
        {
            tagPosList = new Vector3[] { m_sParam.Pos };
            return true;
        }

        return false;
    }

    private void SetBulletTagPosList(Vector3[] tagPosList)
    {
        m_szBulletTagPos = tagPosList;
        // Keeps the index valid when a refreshed list is shorter, e.g. index 5 with 3 points wraps
        // to 2.
        if (m_nBulletTagPosIndex >= m_szBulletTagPos.Length)
        {
            m_nBulletTagPosIndex %= m_szBulletTagPos.Length;
        }

        m_bHaveBulletTagPos = true;
        m_pBulletTagPos = m_szBulletTagPos[m_nBulletTagPosIndex];
    }

    private Vector3? GetTagPos()
    {
        // Cached points are cycled when re-targeting is off or the points were fixed before the
        // wait; otherwise the points are resolved again for this shot.
        if (m_bHaveBulletTagPos && (m_pActionCfg.m_nReGetTarget <= 0 || m_bUsePreWaitTagPos))
        {
            return GetNextBulletTagPos();
        }

        InitBulletTagPos(false);
        if (!m_bHaveBulletTagPos)
        {
            return null;
        }

        var tagPos = GetNextBulletTagPos();
        if (tagPos == null)
        {
            return null;
        }

        // A warning area is created only on the re-resolving path, at the point chosen for this
        // shot.
        CreateWarnArea(tagPos.Value);
        return tagPos;
    }

    private Vector3? GetNextBulletTagPos()
    {
        if (m_szBulletTagPos == null || m_szBulletTagPos.Length == 0)
        {
            return null;
        }

        var index = m_nBulletTagPosIndex;
        var tagPos = m_szBulletTagPos[index];
        m_nBulletTagPosIndex = (m_nBulletTagPosIndex + 1) % m_szBulletTagPos.Length;
        m_pBulletTagPos = tagPos;
        LogProjectileDebug($"GetTagPos index={index}, count={m_szBulletTagPos.Length}, pos={tagPos}");
        return tagPos;
    }

    private void InitLauncher()
    {
        int launcherId = m_pActionCfg.m_nLauhcherId;
        m_launcher = new TrueSync.SkillLauncher(launcherId);
        // A launcher missing either its launcher or projectile config is discarded; OnStart treats
        // null as a failed start.
        if (m_launcher.launcherXml == null || m_launcher.projectileXml == null)
        {
            m_launcher = null;
            return;
        }
        // The range attribute is scaled by 10000 and integer-divided, so 25000 adds 2 and anything
        // under 10000 adds nothing.
        int rangeMaxAdd = SkillManager.GetSkillAttValue(m_pOwner.m_TargetableObjectData, m_pSkill.m_pSkillData, (int)EMATTACHPROPERTY.RANGEMOVE, 0) / 10000;
        m_launcher.SetLauncherPos(GetLauncherPos);
        var bulletAttr = m_pSkill.m_pSkillData.GetZiDanAttr(m_pActionCfg.m_Id);
        m_bWaitAllShoot = ShouldWaitAllShoot();
        var bulletParam = new SkillBullet.SkillBulletParm
        {
            damageLayer = SkillProjectileHelp.GetDamageLayer(m_pOwner, m_pActionCfg.m_nProjectileLayerType),
            owner = m_pOwner,
            rangeMax = m_launcher.projectileXml.maxRange + rangeMaxAdd,
            uniqueID = m_pSkill.m_pSkillData.sourceUniqueID,
            attr = bulletAttr,
            skill = m_pSkill,
            skillActionPram = m_sReceiveParam,
            skillAction = this,
            ignoreOwnerCollision = m_pActionCfg.GetPrivateIntValue(IgnoreOwnerCollisionKey, 0) != 0
        };
        // Flight distance is never shorter than the hit range.
        bulletParam.maxFlyDis = Math.Max(bulletParam.rangeMax, m_launcher.projectileXml.maxFlyRange + rangeMaxAdd);
        m_nTotalTimes = GetShootTimes();
        // Fixed count over a fixed duration: the rate is scaled so all shots fit the duration.
        // Example: 10 shots in 2000 ms gives floor(10 / 2 * 60) = 300 per minute; against a
        // launcher shootSpeed of 150, shootSpeedPer is 2.
        if (m_nTotalTimes > 0 && m_nSustaintime > 0 && m_bWaitAllShoot) {
            var bulletSpeed = Mathf.FloorToInt(m_nTotalTimes / (m_nSustaintime * 0.001f) * 60);
            bulletParam.shootSpeedPer = m_launcher.launcherXml.shootSpeed > 0 ? bulletSpeed * 1.0f / m_launcher.launcherXml.shootSpeed : 1f;
        } else if (m_nTotalTimes == -1) {
            var shootSpeedAdd = 0;
            if (m_pOwner is Partner owner) {
                shootSpeedAdd = owner.m_pData.GetShootSpeed(m_launcher.launcherXml.Id, m_pSkill.m_pSkillData.sourceUniqueID);
            }
            bulletParam.shootSpeedPer = 1f + shootSpeedAdd * 0.01f;
            m_nTotalTimes = (int)(m_nSustaintime * 0.001f * m_launcher.launcherXml.shootSpeed * bulletParam.shootSpeedPer / 60f);
            m_nTotalTimes += GetLauncherShootTimesAdd();
        } else {
            // In every other case (waiting off, no duration, or a count of 0 or less) the rate is
            // the base rate plus the owner's bonus.
            bulletParam.shootSpeedPer = GetLauncherShootSpeedPer();
        }
        var launcherDurationMs = 0f;
        // shootSpeed is treated as shots per minute. Example: 5 shots at 120 per minute take 5 *
        // 0.5 s = 2500 ms, which replaces a sustain time that was 0 or below.
        if (m_bWaitAllShoot && m_nTotalTimes > 0 && m_nSustaintime <= 0 && m_launcher.launcherXml.shootSpeed > 0) {
            var singleShootInterval = 60f / m_launcher.launcherXml.shootSpeed;
            launcherDurationMs = m_nTotalTimes * singleShootInterval * 1000f;
        }
        if (launcherDurationMs > m_nSustaintime) {
            m_nSustaintime = (int)launcherDurationMs;
        }
        m_launcher.SetBulletPram(bulletParam);
    }

    private bool ShouldWaitAllShoot()
    {
        // A missing key defaults to waiting for all shots; a present key waits unless its value is
        // 0.
        if (!TryGetPrivateInt(WaitAllShootKey, out var value))
        {
            return true;
        }

        return value != 0;
    }

    private float GetLauncherShootSpeedPer()
    {
        var shootSpeedAdd = 0;
        if (m_pOwner is Partner owner && m_launcher?.launcherXml != null)
        {
            shootSpeedAdd = owner.m_pData.GetShootSpeed(m_launcher.launcherXml.Id, m_pSkill.m_pSkillData.sourceUniqueID);
        }

        // The partner bonus is a percentage: 20 gives 1.2; owners that are not partners stay at 1.
        return 1f + shootSpeedAdd * 0.01f;
    }

    private void OnLauncherFireComplete()
    {
        LogProjectileDebug($"OnLauncherFireComplete before. fireLoopRunning={m_bFireLoopRunning}, freeAfterFireLoop={m_bFreeAfterFireLoop}, isFree={isFree}, skillState={m_pSkill?.m_nState}, skillActionState={m_pSkill?.m_pSkillActionState}, progress={m_pSkill?.m_nProgressLog}, progressIndex={m_pSkill?.m_nSkillProgessIndex}");
        m_bFireLoopRunning = false;
        // A free requested while the loop was running is carried out here; with none pending,
        // completion only clears the running flag.
        if (!m_bFreeAfterFireLoop)
        {
            LogProjectileDebug("OnLauncherFireComplete no deferred free.");
            return;
        }

        m_bFreeAfterFireLoop = false;
        LogProjectileDebug("OnLauncherFireComplete run deferred free.");
        FreeProjectileState();
        base.OnFree();
    }

    private void RefreshLauncherPos()
    {
        // GetPos may change the action's carried position state, so it is saved first and restored
        // afterwards, leaving the aim-point lookup unaffected.
        bool hadPos = m_sParam.m_bHasPos;
        Vector3 pos = m_sParam.Pos;
        bool hadPosList = m_sParam.m_bHasPosList;
        Vector3[] posList = m_sParam.PosList;
        m_nLauncherPosIndex = 0;
        m_szLauncherPos = GetPos(m_pActionCfg.m_nPosType, m_pActionCfg.m_szPosParam);
        if (hadPosList)
        {
            m_sParam.SetPosList(posList);
        }
        else if (hadPos)
        {
            m_sParam.SetPos(pos);
        }
        else
        {
            m_sParam.ClearPos();
        }
        if (m_szLauncherPos == null || m_szLauncherPos.Length == 0)
        {
            // A single zero point guarantees GetLauncherPos never indexes or takes a modulo over
            // an empty array.
            m_szLauncherPos = new Vector3[] {Vector3.zero};
        }
        LogProjectileDebug($"RefreshLauncherPos posType={m_pActionCfg.m_nPosType}, attachId={m_pActionCfg.m_nAttachId}, launchposCount={m_szLauncherPos.Length}, firstPos={m_szLauncherPos[0]}");
    }

    private Vector3 GetLauncherPos()
    {
        Vector3 pos;
        // For attach id 41, a Partner fires from its weapon's gun position; other owners use the
        // event position if there is one, or else the attach-point lookup below.
        if (m_pActionCfg.m_nAttachId == 41) {
            if (m_pOwner is Partner partner) {
                return partner.m_pPlayerWeapon.GetModelGunPos();
            } else {
                LogProjectileDebug("非partner不应该配置枪口挂点");
                if (TryGetEventLauncherPos(out var eventPos)) return eventPos;
            }
        }

        if (m_pActionCfg.m_nAttachId > 0) {
            pos = m_pOwner.GetAttachPoint(m_pActionCfg.m_nAttachId).position;
            LogProjectileDebug($"GetLauncherPos source=attach, attachId={m_pActionCfg.m_nAttachId}, eventMuzzleMissing={m_pActionCfg.m_nAttachId == 41}, pos={pos}");
            return pos;
        } else {
            // Positions are rebuilt if they were cleared, for example by FreeProjectileState,
            // while the launcher still asks for them.
            if (m_szLauncherPos == null || m_szLauncherPos.Length == 0)
            {
                RefreshLauncherPos();
            }

            pos = m_szLauncherPos[m_nLauncherPosIndex];
            m_nLauncherPosIndex = (m_nLauncherPosIndex + 1) % m_szLauncherPos.Length;
            LogProjectileDebug($"GetLauncherPos source=config, index={m_nLauncherPosIndex}, count={m_szLauncherPos.Length}, pos={pos}");
            return pos;
        }
    }

    private bool TryGetEventLauncherPos(out Vector3 pos)
    {
        pos = Vector3.zero;
        var eventParamObj = m_sReceiveParam?.m_pEventParamObj;
        // A zero vector counts as no event position.
        if (eventParamObj == null || eventParamObj.m_pEventPos == Vector3.zero)
        {
            return false;
        }

        pos = eventParamObj.m_pEventPos;
        return true;
    }

    private int GetShootTimes()
    {
        // No configured count returns -1, which InitLauncher turns into a count based on duration.
        if (m_pActionCfg.m_pShootTimes == null || m_pActionCfg.m_pShootTimes.Length == 0) return -1;
        var shootTimesAdd = GetLauncherShootTimesAdd();
        if (ExpressionHelper.TryGetExpression(m_pActionCfg.m_pShootTimes[0], out var shootTimes, m_pOwner.m_TargetableObjectData))
        {
            var shootTimesInt = (int)shootTimes;
            // The first entry is evaluated as an expression against the owner's data if possible,
            // or else used as a literal; only positive counts get the partner's extra shots, so 0
            // and negatives pass through unchanged.
            return shootTimesInt > 0 ? shootTimesInt + shootTimesAdd : shootTimesInt;
        }

        var cfgShootTimes = m_pActionCfg.m_pShootTimes[0];
        return cfgShootTimes > 0 ? cfgShootTimes + shootTimesAdd : cfgShootTimes;
    }

    private int GetLauncherShootTimesAdd()
    {
        if (!(m_pOwner is Partner owner) || m_pActionCfg == null)
        {
            return 0;
        }

        var shootTimesAdd = owner.m_pData.GetShootTimes(m_pActionCfg.m_nLauhcherId, m_pSkill.m_pSkillData.sourceUniqueID);
        // Negative bonuses are clamped to 0, so a bonus can only add shots.
        return Mathf.Max(0, shootTimesAdd);
    }

    private bool TryGetPrivateInt(string key, out int result)
    {
        result = 0;
        // Missing config, map or key all return false with result 0.
        if (m_pActionCfg?.m_private_map == null || !m_pActionCfg.m_private_map.TryGetValue(key, out OneOf<long, object> value))
        {
            return false;
        }

        if (value.TryPickT0(out var intValue, out _))
        {
            // Long values are narrowed with an unchecked cast; values outside the int range wrap.
            result = (int)intValue;
            return true;
        }

        if (value.TryPickT1(out var objValue, out _) && TryToInt(objValue, out var converted))
        {
            result = converted;
            return true;
        }

        return false;
    }

    private int[] GetPrivateIntArray(string key)
    {
        if (m_pActionCfg?.m_private_map == null || !m_pActionCfg.m_private_map.TryGetValue(key, out OneOf<long, object> value))
        {
            return Array.Empty<int>();
        }

        if (value.TryPickT0(out var intValue, out _))
        {
            // A single number becomes a one-element array, except 0, which is read as no params.
            return intValue == 0 ? Array.Empty<int>() : new int[] { (int)intValue };
        }

        if (!value.TryPickT1(out var objValue, out _))
        {
            return Array.Empty<int>();
        }

        if (objValue is int[] intArray)
        {
            return intArray;
        }

        if (objValue is long[] longArray)
        {
            var result = new int[longArray.Length];
            for (var i = 0; i < longArray.Length; i++)
            {
                result[i] = (int)longArray[i];
            }

            return result;
        }

        if (objValue is object[] objArray)
        {
            // Entries that cannot be converted are dropped, so the result may be shorter than the
            // source array.
            var list = new List<int>();
            for (var i = 0; i < objArray.Length; i++)
            {
                if (TryToInt(objArray[i], out var item))
                {
                    list.Add(item);
                }
            }

            return list.ToArray();
        }

        if (objValue is Newtonsoft.Json.Linq.JArray jArray)
        {
            return jArray.ToObject<int[]>();
        }

        if (objValue is string str)
        {
            return ParseIntArray(str);
        }

        return Array.Empty<int>();
    }

    private int[] ParseIntArray(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return Array.Empty<int>();
        }

        // Accepts comma, semicolon or pipe separators and skips tokens that are not numbers: "1,
        // 2;x|3" gives [1, 2, 3].
        var strs = value.Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
        var list = new List<int>();
        for (var i = 0; i < strs.Length; i++)
        {
            if (int.TryParse(strs[i].Trim(), out var item))
            {
                list.Add(item);
            }
        }

        return list.ToArray();
    }

    private bool TryToInt(object value, out int result)
    {
        switch (value)
        {
            case int intValue:
                result = intValue;
                return true;
            case long longValue:
                result = (int)longValue;
                return true;
            // Floating values are truncated toward zero, e.g. 3.9 gives 3 and -1.5 gives -1.
            case double doubleValue:
                result = (int)doubleValue;
                return true;
            case float floatValue:
                result = (int)floatValue;
                return true;
            case string strValue:
                return int.TryParse(strValue, out result);
            default:
                result = 0;
                return false;
        }
    }

    protected override void OnFree()
    {
        LogProjectileDebug($"OnFree before. waitAllShoot={m_bWaitAllShoot}, fireLoopRunning={m_bFireLoopRunning}, freeAfterFireLoop={m_bFreeAfterFireLoop}, isFree={isFree}");
        // Only when not waiting for all shots is freeing held back while the loop runs;
        // OnLauncherFireComplete then completes it.
        if (!m_bWaitAllShoot && m_bFireLoopRunning)
        {
            m_bFreeAfterFireLoop = true;
            LogProjectileDebug("OnFree deferred until launcher complete.");
            return;
        }

        FreeProjectileState();
        base.OnFree();
        LogProjectileDebug("OnFree finished.");
    }

    private void FreeProjectileState()
    {
        LogProjectileDebug($"FreeProjectileState. launchposCount={(m_szLauncherPos == null ? -1 : m_szLauncherPos.Length)}, totalTimes={m_nTotalTimes}, fireLoopRunning={m_bFireLoopRunning}, freeAfterFireLoop={m_bFreeAfterFireLoop}");
        // Every field returns to its declared starting value, so the next initialization and start
        // behave as on a fresh instance. The launcher reference itself is kept.
        m_szLauncherPos = new Vector3[0];
        m_nLauncherPosIndex = 0;
        m_szBulletTagPos = new Vector3[0];
        m_nBulletTagPosIndex = 0;
        m_bHaveBulletTagPos = false;
        m_pBulletTag = null;
        m_nTotalTimes = -1;
        m_bWaitAllShoot = true;
        m_bFireLoopRunning = false;
        m_bFreeAfterFireLoop = false;
        m_bUsePreWaitTagPos = false;
    }

    public override void OnBreak()
    {
        LogProjectileDebug($"OnBreak cancel launcher. launcherNull={m_launcher == null}, fireLoopRunning={m_bFireLoopRunning}, freeAfterFireLoop={m_bFreeAfterFireLoop}, isFree={isFree}");
        // The fire loop is cancelled before base break handling runs.
        m_launcher?.CancelFireLoop();
        base.OnBreak();
    }

    private void LogProjectileDebug(string msg)
    {
        if (!ShouldLogProjectileDebug())
        {
            return;
        }
    }

    private bool ShouldLogProjectileDebug()
    {
        // Debug output is limited to two specific skill ids.
        return m_pSkill != null && (m_pSkill.m_nSkillId == 10031 || m_pSkill.m_nSkillId == 10032);
    }

    public bool ShouldRunEndActionAfterHit()
    {
        // Any nonzero skipEndActionAfterHit suppresses the end action after a hit.
        return m_pActionCfg.skipEndActionAfterHit == 0;
    }
}
