using System.Collections.Generic;

namespace JalveDex.Buff
{
    /// <summary>
    /// While it lasts every slash of a refracting skill adds a temporary attribute (SkillActionRefract reads state
    /// 141): parameter 0 the attribute, 1 the expression of its value.
    /// </summary>
    public class ChangeAttrBySlashBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            var state = new ListIntStateValue
            {
                value = new List<int> { Param(0), Param(1) },
                m_pOwner = m_pAttackData?.m_pTargetableObj,
                m_nBuffID = m_pData.m_nBuffID,
            };
            StateHelper.AddComState(m_pTargetData, StateType.ChangeAttrBySlash, state);
        }

        public override void OnBuffDelete()
        {
            StateHelper.RemoveState(m_pTargetData, StateType.ChangeAttrBySlash);
        }
    }
}
