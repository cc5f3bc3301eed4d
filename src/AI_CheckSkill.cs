/*
 * Succeeds only when the owner is alive and a skill with a nonzero id is selected. OnStart caches
 * the owner when the cached one is destroyed, and both AI info references must be set before the
 * death check.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("TheEnd"), TaskDescription("技能释放")]
public class AI_CheckSkill : BehaviorDesigner.Runtime.Tasks.BehaviorBaseConditional
{
    JalveDex.TargetableObj pMe = null;

    public override void OnStart()
    {
        if (AiInfo == null)
            return;

        if (m_AiInfo == null)
            return;

        if (Fun.IsDestroy(pMe))
            pMe = m_AiInfo.m_pMe;
    }



    public override TaskStatus OnUpdate()
    {
        if (AiInfo == null)
            return TaskStatus.Failure;

        if (m_AiInfo == null)
            return TaskStatus.Failure;
        if (TrueSync.BattleCtrl.checkIfDead(pMe))
        {
            return TaskStatus.Failure;
        }

        if (m_AiInfo.m_pSelectSkill != null)
        {
            // A selected skill with id zero counts as no skill.
            if (m_AiInfo.m_pSelectSkill.m_nSkillId == 0)
            {
                return TaskStatus.Failure;
            }

            return TaskStatus.Success;
        }
       
        return TaskStatus.Failure;
    }
}
