/*
 * Adds a Bind state to the target and freezes it, then undoes each step on deletion. A Partner
 * target has input stopped, its animator paused and jump checks stopped through its network
 * entity. Any other target has its animator, AI and skills paused, and a Character with an AI tree
 * also has that tree paused.
 */
using GHGameKit;

namespace JalveDex.Buff
{
    public class BindBuff : BuffInfo
    {
        public override void OnBuffEffect()
        {
            // The state is added with default values: no value, owner or buff id is set.
            IntStateValue state = new IntStateValue();
            StateHelper.AddComState(m_pTargetData, StateType.Bind, state);
            Partner targetPartner =  m_pTargetData.m_pTargetableObj as Partner;
            if (targetPartner != null)
            {
                targetPartner.playerNetworkEntity.TargetStopInput(true);
                m_pTargetData.SetTargetAnimatorPause(true);
                targetPartner.playerNetworkEntity.TargetStopCheckJump(true);

            }
            else
            {
                m_pTargetData.SetTargetAnimatorPause(true);
                // A target that is not a Partner is assumed to have a targetable object. Both the
                // AI and skill pauses go through it.
                m_pTargetData.m_pTargetableObj.SetAIPause(true);
                m_pTargetData.m_pTargetableObj.SetSkillPause(true);
                 
                Character monster = m_pTargetData.m_pTargetableObj as Character;
                // The AI tree pause is applied in addition to SetAIPause, and only when the cast
                // to Character and its AITree both pass their bool checks.
                if (monster)
                {
                    if (monster.AITree)
                    {
                        monster.AITree.pauseAI(true, true);
                    }
                }
            }
        }

        public override void OnBuffDelete()
        {
            // Deletion removes the Bind state by type and clears the same flags OnBuffEffect set,
            // so the two methods must change together.
            StateHelper.RemoveState(m_pTargetData, StateType.Bind);
            
            Partner targetPartner =  m_pTargetData.m_pTargetableObj as Partner;
            if (targetPartner != null)
            {
                targetPartner.playerNetworkEntity.TargetStopInput(false);
                m_pTargetData.SetTargetAnimatorPause(false);
                targetPartner.playerNetworkEntity.TargetStopCheckJump(false);
            }
            else
            {
                m_pTargetData.SetTargetAnimatorPause(false);
                m_pTargetData.m_pTargetableObj.SetAIPause(false);
                m_pTargetData.m_pTargetableObj.SetSkillPause(false);

                Character monster = m_pTargetData.m_pTargetableObj as Character;
                if (monster)
                {
                    if (monster.AITree)
                    {
                        // Reverses the pauseAI(true, true) call made in OnBuffEffect.
                        monster.AITree.pauseAI(false, false);
                    }
                }
            }
        }
    }
}
