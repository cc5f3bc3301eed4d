/*
 * Runs one skill instance on a character. Start launches every action in the configured list in
 * the same call, and Update polls the running actions each frame, ends and releases the finished
 * ones, and marks the skill finished when none are left. A break releases all actions without
 * their end callbacks. Damage is resolved through BattleCtrl, optionally scaled by a hit rate in
 * ten-thousandths.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GHGameKit;
using JalveDex;
using TrueSync;

/// <summary>
/// 一个正在角色身上的技能：释放时按配置依次创建技能行为并逐帧驱动
/// </summary>
public class SkillBase
{
    public int m_nSkillId;
    public SkillKey m_pSkillKey;
    public CPSkillInfo m_pSkillData;
    public SkillController m_pSkillCon;
    public DRCPNSkill SkillCfgData;
    public Character m_pOwner;
    public EFSMState m_nState = EFSMState.Exit;
    public SkillActionState m_pSkillActionState = SkillActionState.None;
    /// <summary>
    /// 0 未运行，1 运行中
    /// </summary>
    public int m_nRunState;
    public bool m_bLock;
    public bool bLock => m_bLock;
    public int m_nProgressLog;
    public int m_nSkillProgessIndex;
    public List<TargetableObj> m_szDoTargetList = new List<TargetableObj>();

    private readonly List<SkillActionBase> m_szRunAction = new List<SkillActionBase>();
    private readonly List<SkillActionBase> m_szEndAction = new List<SkillActionBase>();

    public SkillBase(SkillController skillCon, DRCPNSkill cfg, CPSkillInfo skillData)
    {
        m_pSkillCon = skillCon;
        m_pOwner = skillCon.m_pOwner;
        SkillCfgData = cfg;
        m_nSkillId = cfg.m_nSkillID;
        m_pSkillData = skillData;
        // The key pairs the skill id with the source unique id, so the same skill id can be held
        // more than once.
        m_pSkillKey = new SkillKey(m_nSkillId, skillData.sourceUniqueID);
    }

    public bool IsRunning => m_nRunState != 0;

    /// <summary>
    /// 释放：运行技能的行为列表
    /// </summary>
    public void Start(SActionParam param, SkillActionDoFromType fromType)
    {
        m_nRunState = 1;
        m_bLock = SkillCfgData.m_bLock;
        m_nState = EFSMState.Enter;
        m_pSkillActionState = SkillActionState.DoingAction;
        m_nSkillProgessIndex = 0;
        m_szDoTargetList.Clear();
        // All actions start in this loop, so m_nSkillProgessIndex ends at the last index. Every
        // action receives the same param object and sees points written by the actions before it.
        for (int i = 0; i < SkillCfgData.m_szActionList.Length; i++)
        {
            m_nSkillProgessIndex = i;
            DoAction(SkillCfgData.m_szActionList[i], null, null, param, fromType);
        }
        m_nState = EFSMState.Update;
        // An empty list, or one where no action could be created, finishes the skill at once.
        if (m_szRunAction.Count == 0) Finish();
    }

    /// <summary>
    /// 创建并启动一个技能行为，返回它（配置或类缺失时为 null）
    /// </summary>
    public SkillActionBase DoAction(int nActionId, object pExtData, SkillAction_End skillAction_End, SActionParam param, SkillActionDoFromType fromType = SkillActionDoFromType.ZhuDong)
    {
        var cfg = SkillManager.GetSkillActionCfg(nActionId, m_nSkillId);
        if (cfg == null) return null;
        var action = SkillActionPoolMgr.Get(cfg.m_sClassName);
        if (action == null)
        {
            GHLog.Error($"技能行为类不存在 skillId={m_nSkillId} actionId={nActionId} class={cfg.m_sClassName}");
            return null;
        }
        // Only calls made outside Start can pass null here. Each of those gets its own fresh
        // param.
        if (param == null) param = new SActionParam(ActionParamFromType.none);
        action.m_nDoFromType = fromType;
        action.InitSkillAction(m_pOwner, this, cfg, pExtData, skillAction_End, param);
        m_szRunAction.Add(action);
        // Starting an action marks the skill running again, so a call after Finish revives the
        // skill.
        m_nRunState = 1;
        m_nProgressLog = nActionId;
        action.OnStart(m_pOwner, this, cfg, param);
        var target = action.pTag;
        // Each distinct target of a started action is collected for the whole skill run.
        if (target != null && !m_szDoTargetList.Contains(target)) m_szDoTargetList.Add(target);
        return action;
    }

    public void Update()
    {
        if (m_nRunState == 0) return;
        // Finished actions are gathered first and removed afterwards, so the running list is not
        // changed while it is being walked. Actions already freed elsewhere are dropped without
        // OnEnd.
        m_szEndAction.Clear();
        for (int i = 0; i < m_szRunAction.Count; i++)
        {
            var action = m_szRunAction[i];
            if (action.isFree) { m_szEndAction.Add(action); continue; }
            var status = action.OnUpdate();
            if (status == ActionStatus.Running) continue;
            m_szEndAction.Add(action);
            // An end callback may start new actions through DoAction. Because Count is read again
            // on every pass, those new actions are updated in this same loop.
            action.OnEnd(status);
        }
        for (int i = 0; i < m_szEndAction.Count; i++)
        {
            m_szRunAction.Remove(m_szEndAction[i]);
            SkillActionPoolMgr.Release(m_szEndAction[i]);
        }
        if (m_szRunAction.Count == 0) Finish();
    }

    private void Finish()
    {
        m_nRunState = 0;
        m_bLock = false;
        m_nState = EFSMState.Exit;
        m_pSkillActionState = SkillActionState.None;
    }

    /// <summary>
    /// 打断技能和它的所有行为（动作在客户端随技能结束打断）
    /// </summary>
    public void OnBreakSkillAndAction(int nReason, bool bBreakAni)
    {
        // Works on a copy and clears the list first, so every action is broken and released
        // exactly once.
        var szAction = new List<SkillActionBase>(m_szRunAction);
        m_szRunAction.Clear();
        foreach (var action in szAction)
        {
            if (action.isFree) continue;
            action.OnBreak();
            SkillActionPoolMgr.Release(action);
        }
        Finish();
    }

    public void OnSkillPauseResume(float pausedDuration)
    {
        foreach (var action in m_szRunAction) action.OnSkillPauseResume(pausedDuration);
    }

    public long[] DOSkillDamge(DoSkillDamageParam param, TargetableObj target)
    {
        // Returns a zeroed three-element array when there is no target or no damage config.
        if (target == null || param?.skillDamage == null) return new long[3];
        return BattleCtrl.OnSceneEntityDamageTag(GetDamage(param), m_pOwner.m_TargetableObjectData, target.m_TargetableObjectData, GetDamageFrom());
    }

    /// <summary>
    /// 对一组目标结算技能伤害，返回 [总伤害, 命中数, 击杀数]
    /// </summary>
    public long[] DOSkillDamge(DoSkillDamageParam param, List<TargetableObj> szTarget)
    {
        if (szTarget == null || szTarget.Count == 0 || param?.skillDamage == null) return new long[3];
        return BattleCtrl.OnSceneEntityDamageTag(GetDamage(param), m_pOwner.m_TargetableObjectData, szTarget, GetDamageFrom());
    }

    /// <summary>
    /// 按命中几率(万分比，衰减的连锁伤害用)缩放伤害，记下伤害中心
    /// </summary>
    private static DamageCfgParam GetDamage(DoSkillDamageParam param)
    {
        var damage = param.skillDamage;
        if (param.nHitCountRate != 10000)
        {
            // Scaling works on a clone so the shared damage config keeps its value. Example: 1000
            // at rate 7500 gives 750, and the long cast stops the product overflowing an int.
            damage = damage.Clone();
            damage.m_nValue = (int)((long)damage.m_nValue * param.nHitCountRate / 10000);
        }
        // A zero vector means no damage centre was given.
        if (param.pDamageCenterPos != Vector3.zero) damage.m_pDamagePos = param.pDamageCenterPos;
        return damage;
    }

    private DamageFromData GetDamageFrom()
    {
        return new DamageFromData { m_nID = m_nSkillId, m_nDamageType = DamageFromType.Skill, sourceUniqueID = m_pSkillData.sourceUniqueID };
    }
}
