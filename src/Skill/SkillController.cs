/*
 * Per-character skill controller. AddSkill registers a SkillBase under a key of skill id plus
 * unique id in three maps. SkillDo checks and spends a charge or cooldown before starting the
 * skill. Update ticks charges and drives every running skill, dropping the ones that have
 * finished. Cooldown times are milliseconds taken from the game-play clock. Lookups by bare skill
 * id return the first matching key, so with several unique ids the result follows dictionary
 * order. m_pOwner must be set, normally through Init, before any other call.
 */
using System.Collections.Generic;
using UnityEngine;
using GHGameKit;
using JalveDex;

/// <summary>
/// 角色的技能控制器（Character.m_pSkillCon）：持有技能，检查冷却，释放并逐帧驱动技能
/// </summary>
public class SkillController : MonoBehaviour
{
    public Character m_pOwner;
    public Dictionary<SkillKey, CPSkillInfo> skillsDict = new Dictionary<SkillKey, CPSkillInfo>();
    private readonly Dictionary<SkillKey, SkillBase> m_szSkill = new Dictionary<SkillKey, SkillBase>();
    private readonly Dictionary<SkillFromType, SkillKey> m_szFromType = new Dictionary<SkillFromType, SkillKey>();
    private readonly List<SkillBase> m_szRunSkill = new List<SkillBase>();

    public void Init(Character owner)
    {
        m_pOwner = owner;
    }

    /// <summary>
    /// Cooldowns use this game-play clock, while charges in Update advance with Time.deltaTime.
    /// </summary>
    private float NowMs => m_pOwner.m_GamePlay.m_time * 1000f;

    /// <summary>
    /// 给角色加一个技能
    /// </summary>
    public SkillBase AddSkill(int nSkillId, int nUniqueID = 0, SkillFromType fromType = SkillFromType.none)
    {
        if (!DRCPNSkill.m_szDict.TryGetValue(nSkillId, out var cfg))
        {
            GHLog.Error($"技能配置不存在 skillId={nSkillId}");
            return null;
        }
        var key = new SkillKey(nSkillId, nUniqueID);
        // An existing key returns the existing skill unchanged, and any fromType passed with it is
        // not recorded.
        if (m_szSkill.TryGetValue(key, out var skill)) return skill;
        var info = new CPSkillInfo(nSkillId, nUniqueID, cfg.m_nCD);
        skill = new SkillBase(this, cfg, info);
        skillsDict[key] = info;
        m_szSkill[key] = skill;
        m_pOwner.m_TargetableObjectData.skillEffectDict[key] = skill;
        // A later skill with the same from-type replaces the earlier mapping.
        if (fromType != SkillFromType.none) m_szFromType[fromType] = key;
        return skill;
    }

    public void RemoveSkill(SkillKey key)
    {
        // A running skill is broken before it is removed from every map and from the run list.
        if (m_szSkill.TryGetValue(key, out var skill) && skill.IsRunning) skill.OnBreakSkillAndAction(0, false);
        m_szSkill.Remove(key);
        skillsDict.Remove(key);
        m_pOwner.m_TargetableObjectData.skillEffectDict.Remove(key);
        m_szRunSkill.Remove(skill);
    }

    private SkillBase GetSkill(int nSkillId)
    {
        // Linear scan that ignores the unique id and stops at the first match.
        foreach (var pair in m_szSkill)
        {
            if (pair.Key.m_nSkillID == nSkillId) return pair.Value;
        }
        return null;
    }

    public CPSkillInfo GetSkillData(int nSkillId) => GetSkill(nSkillId)?.m_pSkillData;

    public CPSkillInfo GetSkillData(SkillKey key) => skillsDict.TryGetValue(key, out var info) ? info : null;

    public CPSkillInfo GetSkillInfo(SkillFromType fromType) => m_szFromType.TryGetValue(fromType, out var key) ? GetSkillData(key) : null;

    public bool IsRunningSkill() => m_szRunSkill.Count > 0;

    public bool IsDoingSkill(int nSkillId) => m_szRunSkill.Exists(s => s.m_nSkillId == nSkillId);

    /// <summary>
    /// 能否释放：已有、不在冷却、有充能、没有锁定的技能在运行
    /// </summary>
    public bool CheckSkillCanDo(int nSkillId, bool bCheckCD, int nUniqueID, bool bLog)
    {
        var skill = GetSkill(nSkillId);
        string reason = null;
        // The first failing check wins, in this order: missing skill, dead owner, any running
        // locked skill (this one included), no charges (unless consumption is ignored), then
        // cooldown for skills without charges.
        if (skill == null) reason = "no skill";
        else if (Fun.IsDeath(m_pOwner)) reason = "owner dead";
        else if (m_szRunSkill.Exists(s => s.m_bLock)) reason = "locked by running skill";
        else if (bCheckCD && skill.m_pSkillData.m_pChargData != null && skill.m_pSkillData.m_pChargData.m_nChargCount <= 0 && !skill.m_pSkillData.m_pChargData.m_IsIngoreConsume) reason = "no charge";
        else if (bCheckCD && skill.m_pSkillData.m_pChargData == null && skill.m_pSkillData.IsInCD(NowMs)) reason = "in cd";
        if (reason != null && bLog) GHLog.Warning($"技能不能释放 skillId={nSkillId} {reason}");
        return reason == null;
    }

    /// <summary>
    /// 释放技能（玩家指令、AI、武器事件都走这里）
    /// </summary>
    public bool SkillDo(int nSkillId, SActionParam param = null)
    {
        if (!CheckSkillCanDo(nSkillId, true, 0, false)) return false;
        var skill = GetSkill(nSkillId);
        var info = skill.m_pSkillData;
        // A skill with charges spends one charge. Any other skill starts a cooldown whose length
        // comes from the E_SKILL_CD skill attribute.
        if (info.m_pChargData != null) info.m_pChargData.Consume();
        else info.StartCD(NowMs, SkillManager.GetSkillAttValue(m_pOwner.m_TargetableObjectData, info, (int)EConstValue.E_SKILL_CD, 0));
        // The Contains check keeps a skill restarted while running from being listed twice.
        if (!m_szRunSkill.Contains(skill)) m_szRunSkill.Add(skill);
        skill.Start(param ?? new SActionParam(ActionParamFromType.none), SkillActionDoFromType.ZhuDong);
        // m_nBeginTime is treated as the moment the cooldown runs out, so begin minus now is the
        // time left, clamped at zero.
        if (m_pOwner.skillControllerNetwork != null)
            m_pOwner.skillControllerNetwork.TargetRefreshSkillCD(skill.m_pSkillKey, Mathf.Max(0f, info.m_pCDData.m_nBeginTime - NowMs), info.syncSkillInfo.m_charge_Count, info.syncSkillInfo.m_charge_Time);
        return true;
    }

    /// <summary>
    /// 在技能上运行一组行为（不走冷却）
    /// </summary>
    public void DoSkillAction(SkillBase skill, int[] szActionId, SActionParam param, SkillActionDoFromType fromType = SkillActionDoFromType.ZhuDong)
    {
        if (skill == null || szActionId == null) return;
        foreach (int nActionId in szActionId) skill.DoAction(nActionId, null, null, param, fromType);
        // The skill is listed only when at least one action actually started.
        if (skill.IsRunning && !m_szRunSkill.Contains(skill)) m_szRunSkill.Add(skill);
    }

    public void BreakRunSkill(int nextSkillId = 0, bool ignoreCanCancel = false, bool closePreEffect = false)
    {
        // Iterates over a copy because skills are removed inside the loop. The skill matching
        // nextSkillId keeps running.
        foreach (var skill in m_szRunSkill.ToArray())
        {
            if (skill.m_nSkillId == nextSkillId) continue;
            skill.OnBreakSkillAndAction(1, closePreEffect);
            m_szRunSkill.Remove(skill);
        }
    }

    /// <summary>
    /// 减少剩余冷却 nReduceCD 毫秒
    /// </summary>
    public void OnReduceCD(int nReduceCD, CPSkillInfo info)
    {
        if (info == null) return;
        // Example: now 1000, cooldown ends at 5000, reduce 1500 gives 3500. A reduction of 6000 is
        // clamped to 1000, meaning the skill is ready now.
        info.m_pCDData.SetData(SkillCDData.TimeType.Begin, Mathf.Max(NowMs, info.m_pCDData.m_nBeginTime - nReduceCD));
    }

    /// <summary>
    /// 所有技能剩余冷却减少 nPer 百分比
    /// </summary>
    public void OnUpdateCd(int nPer)
    {
        float now = NowMs;
        foreach (var info in skillsDict.Values)
        {
            float left = info.m_pCDData.m_nBeginTime - now;
            // Example: with 4000 ms left and nPer 25, 1000 ms is cut. Skills not in cooldown are
            // skipped.
            if (left > 0) OnReduceCD((int)(left * nPer / 100f), info);
        }
    }

    void Update()
    {
        if (m_pOwner == null) return;
        float deltaMs = Time.deltaTime * 1000f;
        foreach (var info in skillsDict.Values) info.m_pChargData?.Update(deltaMs);
        // Walking backwards lets RemoveAt drop a finished skill without skipping the next one.
        for (int i = m_szRunSkill.Count - 1; i >= 0; i--)
        {
            var skill = m_szRunSkill[i];
            skill.Update();
            if (!skill.IsRunning) m_szRunSkill.RemoveAt(i);
        }
    }
}
