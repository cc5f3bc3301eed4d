/*
 * Starts a skill action that adds a damage amount to the owner as a temporary attribute. The
 * amount is the configured damage, or its expression result evaluated against the owner's data.
 */
using Cysharp.Threading.Tasks;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using JalveDex;

public class SkillActionFixedDamage : SkillActionBase
{
    private const int AddedDamageValueAttrId = 2147483628;

    public override void OnStart(Character pTarget, SkillBase pSkill, DRCPNSkillAction ActionCfg, SActionParam param)
    {
        base.OnStart(pTarget, pSkill, ActionCfg,param);
        OnAttrDataByAttr();
    }

    void OnAttrDataByAttr()
    {
        int temp = m_pActionCfg.m_nDamage;

        // Laid out as one id/value pair; a failed expression lookup keeps the raw configured
        // damage as the value.
        int[] oneofattr = new int[2];
        oneofattr[0] = AddedDamageValueAttrId;
        if (ExpressionHelper.TryGetExpression(temp, out double result, m_pOwner.m_TargetableObjectData, null))
        {
            oneofattr[1] = (int)result;
        }
        else
        {
            oneofattr[1]= temp;
        }
        m_pOwner.m_TargetableObjectData.m_pAttr.AddTempAttrs(oneofattr, "skillaction", true);
    }
}
