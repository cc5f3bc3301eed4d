/*
 * Behavior-tree condition that succeeds while the unit counts as idle, halting its lock-step
 * movement and turning IK off; it fails otherwise or when the unit or its AiAction is missing.
 * OnStart caches the unit, replacing it only once destroyed.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using JalveDex;

//目标类型检测
[TaskCategory("TheEnd")]
[TaskDescription("检测特殊模式")]
public class CheckIsIdle : BehaviorBaseConditional
{
    TargetableObj pMe;
    public override void OnStart()
    {
        if (m_AiInfo == null) return;

        if (Fun.IsDestroy(pMe))
        {
            pMe = m_AiInfo.m_pMe;
        }
    }

    //返回完成的数据
    public override TaskStatus OnUpdate()
    {
        if (Fun.IsDestroy(pMe)) return TaskStatus.Failure;

        if (pMe.AITree.AiAction == null) return TaskStatus.Failure;

        if (IsIdel())
        {
            if (pMe.AITree.LockStepAgent.IsStop == false)
            {
                pMe.AITree.LockStepAgent.OnStop();
            }
            pMe.AITree.AiAction.SetIK(false);
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }

    public bool IsIdel()
    {
        // Checked in order, first match wins: the AI idle flag, stagger outside a special run,
        // hit-fly, IsChangeXingTaing, then the ability Idle state.
        if (pMe.AITree.Aiinfo.m_bIdle)
        {
            return true;
        }


        if (!pMe.AITree.IsSpecialRunIng())
        {
            //闲置状态 被打
            if (pMe.AITree.AiAction.IsStagger())
            {
                return true;
            }
        }

        if (pMe.m_nState == ActorState.HitFly)
        {
            return true;
        }

        if (pMe.AITree.AiAction.IsChangeXingTaing())
        {
            return true;
        }

        if (StateHelper.IsInState(pMe.m_TargetableObjectData, (int)AbilityState.Idle) == 1)
        {
            return true;
        }

        return false;
    }
}
