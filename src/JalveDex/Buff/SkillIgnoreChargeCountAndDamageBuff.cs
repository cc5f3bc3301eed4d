/*
 * Records a combined state on the target and, for partner targets, lets one skill group skip its
 * charge consumption. OnBuffEffect copies every buff parameter into a list state when the first
 * parameter is positive, then sets the ignore-consume flag on small-group skills when that
 * parameter is 1 or on main skills when it is 2. OnBuffDelete reverses both steps: it removes the
 * state if the target still has it and clears the same flag. Any other positive value only adds
 * the state.
 */
using System.Collections.Generic;

namespace JalveDex.Buff
{
    /// <summary>
    /// Buff说明：
    /// m_szBuffParameters[0]：IgnoreChargeCount 和 IgnoreDamageMulti 的类型
    /// </summary>
    public class SkillIgnoreChargeCountAndDamageBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            //IgnoreChargeCount 和 IgnoreDamageMulti
            if (m_pData.m_szBuffParameters[0] > 0)
            {
                // The whole parameter array is copied, including the type at index 0, so whoever
                // reads the state sees the type first and any further values after it.
                ListIntStateValue stateValue = new ListIntStateValue();
                stateValue.value = new List<int>();
                foreach (var item in m_pData.m_szBuffParameters)
                {
                    stateValue.value.Add(item);
                }
                // The owner is the attacker's object, not the target that receives the state.
                stateValue.m_pOwner = m_pAttackData.m_pTargetableObj;
                stateValue.m_nBuffID = m_pData.m_nBuffID;
                StateHelper.AddComState(m_pTargetData, (int)EComState.EComState_IgnoreChargeCountAndDamage, stateValue);
            }

            // Targets that are not partners keep the state but have no skill flags changed.
            PartnerData p = m_pTargetData as PartnerData;
            if (p == null)
                return;

            // For example, parameters starting with 2 skip this branch and mark only the Main
            // skills.
            if (m_pData.m_szBuffParameters[0] == 1)
            {
                //小技能
                var skillInfos = p.GetSkillInfoByType(SkillFromType.SkillGroupSmall);
                foreach (var skillInfo in skillInfos)
                {
                    skillInfo.m_pChargData.m_IsIngoreConsume = true;
                }
            }
            else if (m_pData.m_szBuffParameters[0] == 2)
            {
                //大招
                var skillInfos = p.GetSkillInfoByType(SkillFromType.Main);
                foreach (var skillInfo in skillInfos)
                {
                    skillInfo.m_pChargData.m_IsIngoreConsume = true;
                }
            }
        }

        public override void OnBuffDelete()
        {
            // The removal only runs when the check returns exactly 1.
            if (StateHelper.IsInState(m_pTargetData, (int)EComState.EComState_IgnoreChargeCountAndDamage) == 1)
            {
                StateHelper.RemoveState(m_pTargetData, (int)EComState.EComState_IgnoreChargeCountAndDamage);
            }

            PartnerData p = m_pTargetData as PartnerData;
            if (p == null)
                return;

            // Picks the group the same way as OnBuffEffect, so the flag is cleared on the group
            // where it was set.
            if (m_pData.m_szBuffParameters[0] == 1)
            {
                //小技能
                var skillInfos = p.GetSkillInfoByType(SkillFromType.SkillGroupSmall);
                foreach (var skillInfo in skillInfos)
                {
                    skillInfo.m_pChargData.m_IsIngoreConsume = false;
                }
            }
            else if (m_pData.m_szBuffParameters[0] == 2)
            {
                //大招
                var skillInfos = p.GetSkillInfoByType(SkillFromType.Main);
                foreach (var skillInfo in skillInfos)
                {
                    skillInfo.m_pChargData.m_IsIngoreConsume = false;
                }
            }
        }
    }
}
