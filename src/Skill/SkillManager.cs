/*
 * Shared skill arithmetic. A skill attribute value is the caster's attribute plus the skill's own
 * per-action attribute, and the interval and range helpers read values through GetSkillAttValue.
 * The class also looks up action configs and logs when one is missing. It computes a summon's yaw
 * from a direction and changes the max stack count of chosen buffs on a target.
 */
using System;
using UnityEngine;
using JalveDex;

/// <summary>
/// 技能的公共计算：技能属性、间隔、行为配置、召唤朝向
/// </summary>
public static class SkillManager
{
    /// <summary>
    /// 技能属性 = 释放者身上的属性 + 技能自身（按行为）的属性
    /// </summary>
    public static int GetSkillAttValue(TargetableObjectData pOwner, CPSkillInfo pSkillData, int nAttIndex, int nActionId = 0)
    {
        // The sum is kept in a long and cast to int at the end. Each source is skipped when it is
        // null, so with both null the result is 0. The caster lookup passes the skill's
        // sourceUniqueID, or 0 when there is no skill data.
        long value = 0;
        if (pOwner != null && pOwner.m_pAttr != null)
            value += pOwner.GetAttrValue(nAttIndex, pSkillData != null ? pSkillData.sourceUniqueID : 0);
        if (pSkillData != null && pSkillData.m_pAttr != null)
            value += pSkillData.m_pAttr.GetAttr(nAttIndex, nActionId);
        return (int)value;
    }

    public static int GetSkillAttValue(TargetableObjectData pOwner, CPSkillInfo pSkillData, SkillAttType attType, int nActionId)
    {
        return GetSkillAttValue(pOwner, pSkillData, (int)attType, nActionId);
    }

    /// <summary>
    /// 行为间隔（毫秒，可为表达式），按技能冷却速度缩短
    /// </summary>
    public static int GetSkillIntervalTime(TargetableObjectData pOwner, SkillBase pSkill, int nInterval)
    {
        // An interval may be an expression id. When it resolves, the evaluated value replaces the
        // raw number.
        if (ExpressionHelper.TryGetExpression(nInterval, out double value, pOwner))
            nInterval = (int)value;
        int speed = GetSkillAttValue(pOwner, pSkill?.m_pSkillData, (int)EConstValue.E_SKILL_CD, 0);
        // Example: an interval of 1000 ms with CD speed 2500 gives 1000*10000/12500 = 800 ms. The
        // divisor is floored at 1, so a speed of -10000 or lower cannot divide by zero or flip the
        // sign.
        return (int)(nInterval * 10000L / Math.Max(1, 10000 + speed));
    }

    public static DRCPNSkillAction GetSkillActionCfg(int nActionId, int nSkillId)
    {
        var cfg = DRCPNSkillAction.GetConfig(nActionId);
        if (cfg == null)
            GHGameKit.GHLog.Error($"技能行为配置不存在 skillId={nSkillId} actionId={nActionId}");
        return cfg;
    }

    /// <summary>
    /// 召唤物朝向（度）：配置要求时用目标朝向，否则用给定方向
    /// </summary>
    public static int GetEntityRoate(Vector3 forward, Transform pTargetTran, NpcEntityParam param)
    {
        if (param != null && param.m_UseTagetforward && pTargetTran != null)
            forward = pTargetTran.forward;
        // Yaw is measured from +Z toward +X. Atan2 gives -180..180, so negative results are
        // shifted into 0..360; for example, forward (-1,0,0) gives -90, which is returned as 270.
        float yaw = Mathf.Atan2(forward.x, forward.z) * Mathf.Rad2Deg;
        return Mathf.RoundToInt(yaw < 0 ? yaw + 360f : yaw);
    }

    /// <summary>
    /// 修改目标身上这些 buff 的最大层数
    /// </summary>
    public static void OnChanceBuffMaxElement(int[] szBuffId, int nMaxElement, TargetableObj pTarget)
    {
        if (szBuffId == null || Fun.IsDeath(pTarget) || pTarget.m_pBuffController == null) return;
        foreach (var pair in pTarget.m_pBuffController.BuffList)
        {
            var buff = pair.Value;
            // Buffs are matched by their config buff id, and every buff on the target whose id is
            // in the array is changed.
            if (buff?.m_pData != null && Array.IndexOf(szBuffId, buff.m_pData.m_nBuffID) >= 0)
                buff.OnChangeMaxElement(nMaxElement);
        }
    }
}
