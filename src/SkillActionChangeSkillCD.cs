/*
 * Changes cooldown state when the action starts: it either adds roll count to a partner or
 * shortens a chosen skill's cooldown and charge time. OnStart first takes the roll path if the
 * target type is roll or the event is a roll event. Otherwise it resolves the target skill from
 * private config values. One special action id refunds charge time based on an attribute. Any
 * other action applies a fixed reduction, a share of the remaining cooldown and a share of the
 * total charge time. Each skill path except a failed lookup ends by pushing the new cooldown and
 * charge state to the client.
 */
using GHGameKit;
using UnityEngine;
using JalveDex;

public class SkillActionChangeSkillCD : SkillActionBase
{
    /// <summary>
    /// The action id that takes the charge-refund branch, which grants 5 units per count read from
    /// attribute N200.
    /// </summary>
    private const int RefractChargeRefundActionId = 203003;
    private const int RefractChargeRefundRatePerRemainSlash = 5;
    /// <summary>
    /// Keys for the action's private integer settings; a missing key reads as 0.
    /// </summary>
    private const string TargetSkillTypeKey = "m_nTargetSkillType";
    private const string TargetSkillIdKey = "m_nTargetSkillId";
    private const string TargetSkillUniqueIdKey = "m_nTargetSkillUniqueId";
    private const string SkillFromTypeKey = "m_nSkillFromType";
    private const string ReduceRemainCDRateKey = "m_nReduceRemainCDRate";
    private const string ReduceRemainCDPerKey = "m_nReduceRemainCDPer";
    /// <summary>
    /// Target skill types: 1 and 2 map to skill groups, and 3 sends OnStart to the roll path.
    /// </summary>
    private const int TargetSkillTypeBig = 1;
    private const int TargetSkillTypeSmall = 2;
    private const int TargetSkillTypeRoll = 3;

    public override void OnStart(Character pTarget, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pTarget, pSkill, ActionCfg, param);

        if (m_pOwner == null || m_pActionCfg == null)
        {
            GHLog.Error($"[SkillActionChangeSkillCD] owner or cfg invalid. actionId={ActionCfg?.m_nID}");
            return;
        }

        // The roll check comes before the skill-controller check, so the roll path works even
        // without a skill controller.
        if (ShouldChangeRollCD())
        {
            ChangeRollCD(pTarget);
            return;
        }

        if (m_pOwner.m_pSkillCon == null)
        {
            GHLog.Error($"[SkillActionChangeSkillCD] skill controller invalid. actionId={m_pActionCfg?.m_nID}, owner={m_pOwner?.name}");
            return;
        }

        var skillInfo = ResolveTargetSkillInfo();
        if (skillInfo == null)
        {
            GHLog.Error($"[SkillActionChangeSkillCD] target skill not found. actionId={m_pActionCfg?.m_nID}, owner={m_pOwner?.name}, targetSkillType={GetTargetSkillType()}, targetSkillId={GetTargetSkillId()}, skillFromType={GetTargetSkillFromType()}");
            return;
        }

        if (m_pActionCfg.m_nID == RefractChargeRefundActionId)
        {
            // The attribute value is truncated to an int. For example, 3.7 becomes 3, and 3 × 5
            // gives a refund of 15.
            var activeRefractCount = (int)m_pOwner.m_TargetableObjectData.m_pAttr[(int)AttrType.N200].m_realValue;
            var refundTime = activeRefractCount * RefractChargeRefundRatePerRemainSlash;
            if (skillInfo.m_pChargData == null)
            {
                GHLog.Error($"[SkillActionChangeSkillCD] refract charge refund failed. actionId={m_pActionCfg.m_nID}, skillId={skillInfo.m_nSkillId}, owner={m_pOwner?.name}");
                return;
            }

            // The refund only applies while charging, but the client refresh below runs either
            // way.
            if (refundTime > 0 && skillInfo.m_pChargData.IsCharging())
            {
                skillInfo.m_pChargData.OnUpdateTimelongByAtt(2, refundTime);
            }

            RefreshClientSkillCD(skillInfo);
            return;
        }

        // All three amounts are computed before any change, so the remaining-cooldown share is
        // measured before the fixed reduction takes effect.
        var fixedReduceCD = GetFixedReduceCD(pTarget);
        var reduceRemainCDRate = GetReduceRemainCDRate();
        var reduceRemainCD = GetReduceRemainCD(skillInfo, reduceRemainCDRate);
        var reduceRemainChargeTime = GetReduceRemainChargeTime(skillInfo, reduceRemainCDRate);
        if (fixedReduceCD > 0)
        {
            m_pOwner.m_pSkillCon.OnReduceCD(fixedReduceCD, skillInfo);
        }

        if (reduceRemainCD > 0)
        {
            ReduceSkillCDOnly(reduceRemainCD, skillInfo);
        }

        if (reduceRemainChargeTime > 0 && skillInfo.m_pChargData != null && skillInfo.m_pChargData.IsCharging())
        {
            skillInfo.m_pChargData.OnUpdateTimelongByAtt(1, reduceRemainChargeTime);
        }

        RefreshClientSkillCD(skillInfo);
    }

    private void RefreshClientSkillCD(CPSkillInfo skillInfo)
    {
        if (m_pOwner.skillControllerNetwork == null)
        {
            GHLog.Error($"[SkillActionChangeSkillCD] skill network invalid. actionId={m_pActionCfg.m_nID}, owner={m_pOwner.name}, skillId={skillInfo.m_nSkillId}");
            return;
        }

        // Sends the remaining cooldown in ms, clamped at 0. For example, a stored time of 12500 at
        // game time 10 s sends 2500.
        var beginTime = Mathf.Max(0f, skillInfo.m_pCDData.m_nBeginTime - gamePlay.m_time * 1000f);
        var skillKey = new SkillKey(skillInfo.m_nSkillId, skillInfo.syncSkillInfo.m_nUniqueID);
        m_pOwner.skillControllerNetwork.TargetRefreshSkillCD(skillKey, beginTime, skillInfo.syncSkillInfo.m_charge_Count, skillInfo.syncSkillInfo.m_charge_Time);
    }

    private int GetReduceRemainCD(CPSkillInfo skillInfo, int remainRate)
    {
        // The rate is in ten-thousandths. For example, 4000 ms remaining at rate 2500 gives 1000.
        if (remainRate <= 0)
            return 0;

        var currentTime = gamePlay.m_time * 1000f;
        var remainTime = skillInfo.m_pCDData != null ? skillInfo.m_pCDData.m_nBeginTime - currentTime : 0f;
        if (remainTime <= 0)
            return 0;

        return (int)(remainTime * remainRate / 10000f);
    }

    private int GetReduceRemainChargeTime(CPSkillInfo skillInfo, int remainRate)
    {
        if (remainRate <= 0 || skillInfo.m_pChargData == null)
            return 0;

        // This share is taken from the whole charge duration, not the time left: 8000 at rate 5000
        // gives 4000.
        var allTimeLong = skillInfo.m_pChargData.GetAllTimeLong();
        if (allTimeLong <= 0)
            return 0;

        return (int)(allTimeLong * remainRate / 10000f);
    }

    private void ReduceSkillCDOnly(int reduceTime, CPSkillInfo skillInfo)
    {
        var currentTime = gamePlay.m_time * 1000f;
        // Nothing happens when the stored time is unset or already past, meaning the skill is not
        // cooling down.
        if (skillInfo.m_pCDData.m_nBeginTime <= 0 || skillInfo.m_pCDData.m_nBeginTime <= currentTime)
            return;

        var cdSpeed = SkillManager.GetSkillAttValue(m_pOwner.m_TargetableObjectData, skillInfo, (int)EConstValue.E_SKILL_CD, 0);
        var dtTime = currentTime - skillInfo.m_pCDData.m_nCDUpdateTime;
        // Elapsed time since the last update is scaled by the CD speed and added to the
        // accumulated progress, along with the reduction. For example, old 2000, elapsed 1000,
        // speed 0 and reduce 1000 give 4000.
        skillInfo.m_pCDData.SetData(SkillCDData.TimeType.Old, skillInfo.m_pCDData.m_nCDOldTime + dtTime * (10000 + cdSpeed) / 10000f + reduceTime);
        skillInfo.m_pCDData.SetData(SkillCDData.TimeType.Update, currentTime);
        // The end time is recomputed from what is left of m_nCd at the same speed. With m_nCd
        // 10000 at time 10000, this gives (10000 − 4000) + 10000 = 16000; speed 2500 would scale
        // the 6000 by 0.8.
        skillInfo.m_pCDData.SetData(SkillCDData.TimeType.Begin, (skillInfo.m_nCd - skillInfo.m_pCDData.m_nCDOldTime) * 10000f / (10000 + cdSpeed) + currentTime);
    }

    private bool ShouldChangeRollCD()
    {
        var targetSkillType = GetTargetSkillType();
        if (targetSkillType == TargetSkillTypeRoll)
            return true;

        return IsRollEvent((EventType)m_pActionCfg.m_nEventType);
    }

    private bool IsRollEvent(EventType eventType)
    {
        return eventType == EventType.ROLL_READY || eventType == EventType.ROLL_END;
    }

    private void ChangeRollCD(Character pTarget)
    {
        // Only a Partner owner has roll energy, so any other owner is logged as an error and left
        // unchanged.
        var partner = m_pOwner as Partner;
        var rollEnergy = (object)partner != null ? partner.m_pData?.m_pRollEnergy : null;
        if (rollEnergy == null)
        {
            GHLog.Error($"[SkillActionChangeSkillCD] roll energy invalid. actionId={m_pActionCfg?.m_nID}, owner={m_pOwner?.name}, targetSkillType={GetTargetSkillType()}");
            return;
        }

        var reduceTimeSec = GetFixedReduceCD(pTarget);
        if (reduceTimeSec <= 0)
            return;

        var recoverSpeed = rollEnergy.m_fRollRecoverSpeed;
        if (recoverSpeed <= 0)
        {
            GHLog.Error($"[SkillActionChangeSkillCD] roll recover speed invalid. actionId={m_pActionCfg?.m_nID}, owner={m_pOwner?.name}, recoverSpeed={recoverSpeed}");
            return;
        }

        var originValue = rollEnergy.GetRollNum();
        // The reduction is turned into roll count. For example, 3000 with recover speed 1.5 adds
        // 3000 / 1500 = 2.
        var addValue = reduceTimeSec / (recoverSpeed * 1000f);
        // The result is capped at the max roll count, so an owner already at the cap sees no
        // change and SetRollNum is skipped.
        var newValue = Mathf.Min(rollEnergy.m_nMaxRollCount, originValue + addValue);
        if (newValue <= originValue)
            return;

        partner.SetRollNum(newValue);
    }

    private int GetFixedReduceCD(Character pTarget)
    {
        var reduceCD = m_pActionCfg.m_nReduceCD;
        // The target's data is preferred for evaluating the expression, with the owner's data as
        // fallback.
        var data = pTarget?.m_TargetableObjectData ?? m_pOwner?.m_TargetableObjectData;
        if (data != null && ExpressionHelper.TryGetExpression(reduceCD, out var expValue, data))
        {
            // An expression result is scaled by 1000 and truncated, so 2.5 becomes 2500; otherwise
            // the raw config value is returned.
            return (int)(expValue * 1000);
        }

        return reduceCD;
    }

    private int GetReduceRemainCDRate()
    {
        // The rate key takes priority over the per key, which defaults to 0.
        if (m_pActionCfg.TryGetPrivateIntValue(ReduceRemainCDRateKey, out var value))
            return value;

        return m_pActionCfg.GetPrivateIntValue(ReduceRemainCDPerKey, 0);
    }

    private CPSkillInfo ResolveTargetSkillInfo()
    {
        var targetSkillType = GetTargetSkillType();
        // Lookup order: target type, then skill id, then source type, then the big skill group as
        // default.
        if (targetSkillType > 0)
        {
            var skillFromType = GetSkillFromTypeByTargetType(targetSkillType);
            if (skillFromType == SkillFromType.none)
            {
                GHLog.Error($"[SkillActionChangeSkillCD] target skill type invalid. actionId={m_pActionCfg?.m_nID}, targetSkillType={targetSkillType}");
                return null;
            }

            return m_pOwner.m_pSkillCon.GetSkillInfo(skillFromType);
        }

        var targetSkillId = GetTargetSkillId();
        if (targetSkillId > 0)
        {
            var targetSkillUniqueId = m_pActionCfg.GetPrivateIntValue(TargetSkillUniqueIdKey, 0);
            // An exact (id, unique id) match is tried first; otherwise the first entry with that
            // id in the dictionary's iteration order is used.
            if (targetSkillUniqueId > 0)
            {
                var exactSkillInfo = m_pOwner.m_TargetableObjectData.GetOneSkillData(new SkillKey(targetSkillId, targetSkillUniqueId));
                if (exactSkillInfo != null)
                    return exactSkillInfo;
            }

            foreach (var skillInfo in m_pOwner.m_pSkillCon.skillsDict.Values)
            {
                if (skillInfo != null && skillInfo.m_nSkillId == targetSkillId)
                    return skillInfo;
            }

            return null;
        }

        var skillFromTypeInt = GetTargetSkillFromType();
        if (skillFromTypeInt > 0)
            return m_pOwner.m_pSkillCon.GetSkillInfo((SkillFromType)skillFromTypeInt);

        return m_pOwner.m_pSkillCon.GetSkillInfo(SkillFromType.SkillGroupBig);
    }

    private int GetTargetSkillType()
    {
        return m_pActionCfg.GetPrivateIntValue(TargetSkillTypeKey, 0);
    }

    private SkillFromType GetSkillFromTypeByTargetType(int targetSkillType)
    {
        switch (targetSkillType)
        {
            case TargetSkillTypeBig:
                return SkillFromType.SkillGroupBig;
            case TargetSkillTypeSmall:
                return SkillFromType.SkillGroupSmall;
            // Roll type 3 also lands here, but OnStart has already sent it down the roll path.
            default:
                return SkillFromType.none;
        }
    }

    private int GetTargetSkillId()
    {
        return m_pActionCfg.GetPrivateIntValue(TargetSkillIdKey, 0);
    }

    private int GetTargetSkillFromType()
    {
        return m_pActionCfg.GetPrivateIntValue(SkillFromTypeKey, 0);
    }
}
