/*
 * Base class for pooled skill actions. SkillBase initialises an action, starts it, and polls
 * OnUpdate every frame until the result is no longer Running. It then calls OnEnd (or OnBreak when
 * interrupted) and releases the action to the pool, where Free drops its references. On start the
 * base resolves a target and a target point once, reports the target and start animation to the
 * client when a network controller exists, and opens an optional warning area that is closed on
 * end or break. Timing compares the game-play clock in seconds with a sustain time configured in
 * milliseconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GHGameKit;
using JalveDex;

/// <summary>
/// 技能行为结束回调
/// </summary>
public delegate void SkillAction_End(string actionType, object data, SActionParam param);

/// <summary>
/// 技能行为基类：由 SkillBase 按 DRCPNSkillAction.m_sClassName 创建，
/// InitSkillAction → OnStart → OnUpdate… → OnEnd/OnBreak → OnFree
/// </summary>
public abstract class SkillActionBase
{
    /// <summary>
    /// Shared counter behind netId. It rises by one on every InitSkillAction, including when a
    /// pooled instance is reused, so the first id is 1.
    /// </summary>
    private static int s_nNetId = 0;

    public Character m_pOwner;
    public SkillBase m_pSkill;
    public DRCPNSkillAction m_pActionCfg;
    public SActionParam m_sParam;
    public SActionParam m_sReceiveParam;
    public object m_pExtData;
    public int m_nActionId;
    /// <summary>
    /// 行为的网络号，客户端按它对应表现（int：传给 int 参数和 MoveControlRequest.ownerId）
    /// </summary>
    public int netId;
    public int m_nSustaintime;
    public SkillActionDoFromType m_nDoFromType;
    public float m_startTime;
    public GamePlay gamePlay;
    public TargetableObj pTag;
    public Vector3 pTagPos;
    public bool bGetTagPos;
    public bool IsReadyIng;
    public bool isFree = true;
    protected bool m_bCanRotate = true;
    protected bool m_bHasWarnArea;
    protected List<TargetableObj> m_szFindTarget = new List<TargetableObj>();
    private SkillAction_End m_pEndCallBack;
    private bool m_bTargetInit;

    /// <summary>
    /// Client messages go out only when the owner has a network skill controller. Without one,
    /// actions run with no client notifications.
    /// </summary>
    protected virtual bool SyncToClient => m_pOwner != null && m_pOwner.skillControllerNetwork != null;

    /// <summary>
    /// Every per-use field is reset because instances come back from a pool. A null param is
    /// replaced by an empty one in m_sParam, while m_sReceiveParam keeps exactly what the caller
    /// passed, null included.
    /// </summary>
    public virtual void InitSkillAction(Character pOwner, SkillBase pSkill, DRCPNSkillAction pActionCfg, object pExtData, SkillAction_End skillAction_End, SActionParam param)
    {
        m_pOwner = pOwner;
        m_pSkill = pSkill;
        m_pActionCfg = pActionCfg;
        m_pExtData = pExtData;
        m_pEndCallBack = skillAction_End;
        m_nActionId = pActionCfg.m_nID;
        netId = ++s_nNetId;
        gamePlay = pOwner.m_GamePlay;
        m_sReceiveParam = param;
        m_sParam = param ?? new SActionParam(ActionParamFromType.none);
        m_nSustaintime = pActionCfg.m_nStayMilSec;
        isFree = false;
        IsReadyIng = false;
        m_bCanRotate = true;
        m_bHasWarnArea = false;
        m_bTargetInit = false;
        pTag = null;
        bGetTagPos = false;
        pTagPos = Vector3.zero;
        m_szFindTarget.Clear();
    }

    public virtual void OnStart(Character pOwner, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        // The start time is recorded before the lookups. GetPos can fall back to the target just
        // cached in pTag, so the target must be resolved first.
        m_startTime = gamePlay.m_time;
        pTag = GetTarget();
        bGetTagPos = GetPos(out pTagPos);
        // The client is told the target only when it is a Character with a network entity.
        if (pTag != null && SyncToClient && pTag is Character targetCharacter && targetCharacter.characterNetworkEntity != null)
            m_pOwner.skillControllerNetwork.ClientOnUpdateTarget(m_pSkill.m_pSkillKey, netId, targetCharacter.characterNetworkEntity.netId);
        if (m_pActionCfg.m_nStartAni > 0)
            PlayStartAni(pTag);
        // A warning area needs a configured id and a resolved point. The flag stops a second area
        // when an override has already made one.
        if (m_pActionCfg.m_nWarnAreaId > 0 && bGetTagPos && !m_bHasWarnArea)
            CreateWarnArea(pTagPos);
    }

    public virtual ActionStatus OnUpdate()
    {
        if (IsReadyIng)
            return ActionStatus.Running;
        // Sustain time is in milliseconds, so 800 ends the action once 0.8 s of game time has
        // passed, and 0 ends it on the first update. IsReadyIng keeps the action Running however
        // long it lasts.
        if (gamePlay.m_time - m_startTime >= m_nSustaintime * 0.001f)
            return ActionStatus.Success;
        return ActionStatus.Running;
    }

    /// <summary>
    /// The callback is cleared before it is invoked, so a re-entrant end or a later break cannot
    /// fire it a second time.
    /// </summary>
    public virtual void OnEnd(ActionStatus status)
    {
        BreakWarnArea();
        var callBack = m_pEndCallBack;
        m_pEndCallBack = null;
        callBack?.Invoke(GetType().Name, m_pExtData, m_sParam);
    }

    /// <summary>
    /// Breaking drops the end callback without calling it.
    /// </summary>
    public virtual void OnBreak()
    {
        BreakWarnArea();
        m_pEndCallBack = null;
    }

    /// <summary>
    /// 放回池子前清理
    /// </summary>
    protected virtual void OnFree()
    {
        isFree = true;
        m_pEndCallBack = null;
        m_szFindTarget.Clear();
        pTag = null;
        m_pExtData = null;
        m_sParam = null;
        m_sReceiveParam = null;
    }

    /// <summary>
    /// The isFree guard makes a second release do nothing. SkillActionPoolMgr.Release reads isFree
    /// afterwards to decide whether to pool the action.
    /// </summary>
    public void Free()
    {
        if (isFree) return;
        OnFree();
    }

    public virtual void OnSkillPauseResume(float pausedDuration)
    {
        m_startTime += GetEffectiveSkillPauseDuration(pausedDuration, m_startTime);
    }

    /// <summary>
    /// 暂停只顺延在暂停开始前已经开始计时的部分
    /// </summary>
    protected float GetEffectiveSkillPauseDuration(float pausedDuration, float startTime)
    {
        // Example: now is 10 and the pause lasted 3, so it began at 7. An action started at 5 is
        // shifted by 3. One started at 8 is shifted by 2, the paused time since it began. One
        // starting at or after now is not shifted.
        float pauseStart = gamePlay.m_time - pausedDuration;
        if (startTime >= gamePlay.m_time) return 0f;
        return startTime <= pauseStart ? pausedDuration : gamePlay.m_time - startTime;
    }

    /// <summary>
    /// 动作事件：动画播完
    /// </summary>
    public virtual void AinEndEvent(object nAinIndex)
    {
    }

    protected virtual bool PlayStartAni(TargetableObj pTag)
    {
        // 动画在客户端播放，服务器不等待动画结束
        if (SyncToClient)
            m_pOwner.skillControllerNetwork.ClientPlayActionAni(m_pSkill.m_pSkillKey, netId, m_pActionCfg.m_nStartAni);
        // Always returns false, and the base OnStart ignores the result.
        return false;
    }

    #region 目标

    /// <summary>
    /// Makes the next GetTarget run the search again.
    /// </summary>
    public void InitTarget()
    {
        m_bTargetInit = false;
        m_szFindTarget.Clear();
    }

    /// <summary>
    /// 第一个有效目标：参数里带的目标优先，否则按行为的目标配置查找
    /// </summary>
    public TargetableObj GetTarget()
    {
        // The list is built once per use. Later calls only rescan it for the first entry that is
        // not dead, so an all-dead list gives null until InitTarget is called.
        if (!m_bTargetInit)
        {
            m_bTargetInit = true;
            var list = GetTargetList();
            // An override may return m_szFindTarget itself. Copying it into itself would clear it
            // first, so that case is skipped.
            if (!ReferenceEquals(list, m_szFindTarget)) SetFindTarget(list);
        }
        for (int i = 0; i < m_szFindTarget.Count; i++)
        {
            if (!Fun.IsDeath(m_szFindTarget[i]))
                return m_szFindTarget[i];
        }
        return null;
    }

    protected virtual List<TargetableObj> GetTargetList()
    {
        // Targets passed in the parameter take priority and are copied, so later changes to the
        // action's list leave the caller's list alone.
        if (m_sParam != null && m_sParam.m_szTagObj != null && m_sParam.m_szTagObj.Count > 0)
            return new List<TargetableObj>(m_sParam.m_szTagObj);
        // With no target config the result is an empty list and no search is made.
        if (m_pActionCfg.m_nTargetId <= 0)
            return new List<TargetableObj>();
        return SkillActionPoolMgr.OnGetActionTargetInfo(m_pOwner, m_pSkill, this, 0, m_pActionCfg.m_nTargetId, m_pExtData, m_sParam?.m_pAimContext ?? default);
    }

    protected void SetFindTarget(List<TargetableObj> list)
    {
        m_szFindTarget.Clear();
        if (list != null) m_szFindTarget.AddRange(list);
        m_bTargetInit = true;
    }

    protected void AddFindTarget(TargetableObj target)
    {
        if (target != null && !m_szFindTarget.Contains(target)) m_szFindTarget.Add(target);
    }

    protected void RemoveFindTarget(TargetableObj target)
    {
        m_szFindTarget.Remove(target);
    }

    protected void ClearFindTarget()
    {
        m_szFindTarget.Clear();
    }

    #endregion

    #region 位置

    /// <summary>
    /// 行为的目标点：参数里带的点，配置的位置类型，目标的位置，依次取
    /// </summary>
    public bool GetPos(out Vector3 pos)
    {
        pos = Vector3.zero;
        // Sources are tried in order: an explicit point in the parameter, then the configured
        // position type, then the target's position. The method returns false only when all three
        // fail, leaving pos at zero.
        if (m_sParam != null && m_sParam.m_bHasPos)
        {
            pos = m_sParam.Pos;
            return true;
        }
        if (m_pActionCfg.m_nPosType > 0)
        {
            // This call writes its result back into m_sParam, so later GetPos calls return the
            // same point through the first branch.
            var szPos = GetPos(m_pActionCfg.m_nPosType, m_pActionCfg.m_szPosParam);
            if (szPos != null && szPos.Length > 0)
            {
                pos = szPos[0];
                return true;
            }
        }
        var target = pTag ?? GetTarget();
        if (target != null)
        {
            pos = target.GetTSPos();
            return true;
        }
        return false;
    }

    public Vector3[] GetPos(int posType, int[] posParam)
    {
        if (posType <= 0) return Array.Empty<Vector3>();
        // The type is packed in front of its parameters, so type 3 with [100, 200] becomes [3,
        // 100, 200]. A null parameter array gives just [3].
        var param = new int[1 + (posParam?.Length ?? 0)];
        param[0] = posType;
        posParam?.CopyTo(param, 1);
        var aimContext = m_sParam?.m_pAimContext ?? default;
        if (PosHelper.GetPosWithAimContext(m_pOwner, param, 0f, aimContext, out Vector3[] szPos) && szPos != null)
        {
            // One point is stored with SetPos and several with SetPosList, so this action and any
            // later one sharing the parameter reuse them.
            if (szPos.Length == 1) m_sParam?.SetPos(szPos[0]);
            else if (szPos.Length > 1) m_sParam?.SetPosList(szPos);
            return szPos;
        }
        return Array.Empty<Vector3>();
    }

    #endregion

    #region 预警

    protected void CreateWarnArea(Vector3 pos)
    {
        if (m_pActionCfg.m_nWarnAreaId <= 0) return;
        // The flag is set before the client call so that BreakWarnArea always pairs with it. The
        // id is also recorded in the shared parameter.
        m_bHasWarnArea = true;
        if (m_sParam != null) m_sParam.m_nWarnAreaId = m_pActionCfg.m_nWarnAreaId;
        if (SyncToClient)
            m_pOwner.skillControllerNetwork.ClientCreateWarnArea(m_pSkill.m_pSkillKey, netId, m_pActionCfg.m_nWarnAreaId, pos, m_nSustaintime);
    }

    private void BreakWarnArea()
    {
        // Does nothing unless an area was created. Clearing the flag first makes repeated end or
        // break calls harmless.
        if (!m_bHasWarnArea) return;
        m_bHasWarnArea = false;
        if (SyncToClient)
            m_pOwner.skillControllerNetwork.TargetBreakWarnArea(m_pSkill.m_pSkillKey, netId);
    }

    #endregion
}
