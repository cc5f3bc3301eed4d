/*
 * Starts a skill action that resolves its configured repeat count and stores it, with the
 * configured interval time, as temporary attributes on the owner. The count may be an expression
 * evaluated against the owner's data and, for battle events, any bomb data.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using JalveDex;

public class SkillActionExtraDamage : SkillActionBase
{
    private const int RepeatCountAttrId = 2147483635;
    private const int IntervalTimeAttrId = 2147483634;

    private int m_repeatCount = 0;
    public override void OnStart(Character pTarget, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pTarget, pSkill, ActionCfg, param);
        // The configured count is the fallback when no expression matches; a matched expression's
        // result replaces it, truncated toward zero by the int cast.
        m_repeatCount = m_pActionCfg.m_nRepeatCount;
        BobmData bombdata = null;
        FEPBattle battle = param.m_pEventParamObj as FEPBattle;
        if (battle != null)
        {
            bombdata = battle.m_pDamageInfo.pFromData as BobmData;
        }
        if (ExpressionHelper.TryGetExpression(m_repeatCount, out double result, m_pOwner.m_TargetableObjectData, bombdata))
        {
            m_repeatCount = (int)result;
        }
        m_pOwner.m_TargetableObjectData.m_pAttr.AddTempAttrs(new int[]
        {
            RepeatCountAttrId,
            m_repeatCount,
            IntervalTimeAttrId,
            m_pActionCfg.m_nIntervaltime
        }, "", true);
    }

}
