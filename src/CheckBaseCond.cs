/*
 * Evaluates a configured list of behavior conditions for a behavior type and reports Success or
 * Failure. OnStart builds the list once per new owner. For the ChangePos check type, extra
 * movement gates run first, and the result is written to m_bChangePosState for other tasks to
 * read.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using System.Collections.Generic;
using UnityEngine.AI;
using JalveDex;
using TrueSync;
using Google.Protobuf;

[TaskCategory("TheEnd"), TaskDescription("检测AI条件基类")]
public class CheckBaseCond : BehaviorBaseConditional
{
    public SharedVector3 vMoveToPos;
    public SharedEntity Target;
    JalveDex.TargetableObj pMe = null;

    public BehaviorType behaviorPargmType;
    public CheckCDType checkCDType;
    Dictionary<BehaviorCondType, List<BhCondData>> m_szBhList = null;
   
    protected bool isHaveCond = false;

    bool isOk = false;

    public override void OnStart()
    {
        base.OnStart();

        if (m_AiInfo == null)
            return;
        if (Fun.IsDestroy(pMe))
        {
            pMe = m_AiInfo.m_pMe;

            // The list is built only when the cached owner is unset or destroyed, so it is reused
            // across runs; when creation reports no conditions, every check fails.
            isHaveCond = pMe.m_GamePlay.m_behaviorParamManager.OnCreateBehaviorCondList(m_AiInfo, behaviorPargmType, BehaviorCondType.none, out m_szBhList);

            if (checkCDType == CheckCDType.ChangePos)
            {
                IsChangePos = true;
            }
        }
    }

    bool IsChangePos = false;// 是否是算位置的
    private bool OnCheckExtaCond()
    {
        if (!isHaveCond)
            return false;

        if (IsChangePos)
        {
            // While the agent is crossing an off-mesh link, position checks fail.
            if (pMe.AITree.AgentLink && pMe.AITree.AgentLink.isOnOffLinkIng)
            {
                return false;
            }

            if (checkCDType == CheckCDType.ChangePos)
            {
                // A position change is considered only once the agent has stopped; if the
                // attack-obstacle flag is set, the check then succeeds without consulting the
                // list.
                if (pMe.AITree.LockStepAgent.IsStop == false)
                {
                    return false;
                }
                if (m_AiInfo.m_bAttackHsObstacle)//没有剔除 stop 路障，路障从寻路中剔除了，再走到路障时找不到路径， IsStopped值不对
                {
                    return true;
                }
            }
        }

        return pMe.m_GamePlay.m_behaviorParamManager.OnCheckBehaviorCondList(pMe, m_AiInfo, m_szBhList, checkCDType);
    }

    public override TaskStatus OnUpdate()
    {
        isOk = OnCheckExtaCond();
        if (IsChangePos)
        {
            m_AiInfo.m_bChangePosState = isOk;
        }
        return isOk ? TaskStatus.Success : TaskStatus.Failure;
    }
}
