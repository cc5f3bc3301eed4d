/*
 * Casts the AI's selected skill from a behavior tree and keeps running while that skill is active.
 * OnStart refreshes the cached owner and its action controller, turns off IK and starts the skill.
 * OnUpdate restarts the cast if the AI picks a different skill mid-run, and ends the task once the
 * skill's run state is zero or its lock is released. Each way out of a cast calls DoSkillFinish on
 * the battle data. OnEnd breaks a skill that is still running, clears the selection, records the
 * end time and resets the agent's turning.
 */
using UnityEngine;
using UnityEngine.AI;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using JalveDex;

[TaskCategory("TheEnd"), TaskDescription("技能释放")]
public class AC_SkillDo : BehaviorBaseAction
{
    JalveDex.TargetableObj pMe = null;
    SkillBase pSkill = null;
    public SharedEntity Target;
    AIActionBaseCon AIAction = null;
    int m_nSkillId;
    public override void OnStart()
    {
        if (m_AiInfo == null)
            return;

        // Re-cache when the cached owner is destroyed or its lock id differs from the AI's current
        // owner, so a reused task picks up a new owner; AIAction is refreshed only here, together
        // with pMe.
        if (Fun.IsDestroy(pMe) || pMe.m_TargetableObjectData.m_nLockId != m_AiInfo.m_pMe.m_TargetableObjectData.m_nLockId)
        {
            AIAction = GetComponent<AIActionBaseCon>();
            pMe = m_AiInfo.m_pMe;
        }

        pSkill = m_AiInfo.m_pSelectSkill;


        if (pSkill == null)
            return;

        if (pSkill.SkillCfgData == null)
            return;

        //#战斗服务器不开启武器IK检测
        AIAction.SetIK(false, null, 0);
        // The started id is kept so OnUpdate can tell when the AI has swapped its selected skill.
        m_nSkillId = pSkill.m_nSkillId;
        // If the skill cannot start, the battle data is told the skill has finished right away.
        if (pMe.SkillDo(pSkill.m_nSkillId) == false)
        {
            m_AiInfo.m_BattleData.DoSkillFinish();
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (pSkill == null)
            return TaskStatus.Success;

        if (pSkill.SkillCfgData == null)
            return TaskStatus.Success;

        if (m_AiInfo.m_pSelectSkill == null)
        {
            return TaskStatus.Success;
        }
        // A different selected skill replaces the current one: it is started in place and the task
        // stays Running; if it fails to start, the finish is reported and the task fails.
        if (m_AiInfo.m_pSelectSkill.m_nSkillId != m_nSkillId)
        {
            pSkill = m_AiInfo.m_pSelectSkill;
            m_nSkillId = pSkill.m_nSkillId;
            bool bOk = pMe.SkillDo(pSkill.m_nSkillId);
            if (bOk)
            {
                return TaskStatus.Running;
            }
        
            m_AiInfo.m_BattleData.DoSkillFinish();
            return TaskStatus.Failure;
        }

        //#战斗服务器技能是否结束为服务器技能状态处理，不再等待动画结束
        if (pSkill.m_nRunState == 0 || !pSkill.m_bLock)
        {
            // Normal completion is also reported to the tree as Failure, after notifying the
            // battle data.
            m_AiInfo.m_BattleData.DoSkillFinish();
            return TaskStatus.Failure;
        }
        return TaskStatus.Running;
    }

    public override void OnEnd()
    {
        base.OnEnd();
        // Only the tree on the owner's own object resets state; a transform whose name differs
        // from the owner's returns without touching the AI data.
        if (transform == null || pMe == null)
            return;
        if (transform.name != pMe.name)
        {
            return;
        }
        if (pSkill != null)
        {
            // A skill that is still running and locked when the task ends, for example because the
            // branch was aborted, is broken off here.
            if (pSkill.m_nRunState != 0 && pSkill.m_bLock)
            {
                pSkill.OnBreakSkillAndAction(4, true);
            }
         
        }

        // Clearing the selection and recording the end time let selection tasks pick the next
        // skill and target.
        m_AiInfo.m_pSelectSkill = null;
        m_AiInfo.m_nChangeTargetType = ChangeTargetType.DoSkill;
        m_AiInfo.m_nEqsPosType = EQSPosType.Normal;
        m_AiInfo.m_fSkillEndTime = Time.time;
        if (m_AiInfo != null && m_AiInfo.m_pMe != null && m_AiInfo.m_pMe.AITree != null)
        {
            if (m_AiInfo.m_pMe.AITree.LockStepAgent != null)
            {
                m_AiInfo.m_pMe.AITree.LockStepAgent.angularSpeed = 120;
            }
            m_AiInfo.m_pMe.AITree.OnSetTowardState(false, Vector3.zero, 0.0f);
        }
    }
}
