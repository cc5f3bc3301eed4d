/*
 * Succeeds when the AI's behavior flag is off, so the tree can enter an idle branch; a destroyed
 * or unset owner fails, and so does an enabled one.
 */
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using TrueSync;
using JalveDex;

[TaskCategory("TheEnd"), TaskDescription("检测行为树是否关闭，关闭了让进入空状态")]
public class CheckBehaviorEnable : BehaviorBaseConditional
{
    JalveDex.TargetableObj pMe = null;

    public override void OnStart()
    {
        if (m_AiInfo == null)
            return;
        if (Fun.IsDestroy(pMe))
        {
            pMe = m_AiInfo.m_pMe;
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (Fun.IsDestroy(pMe))
        {
            return TaskStatus.Failure;
        }
        if (!m_AiInfo.m_bEnableBehavior)
        {
            return TaskStatus.Success;
        }
 
        return TaskStatus.Failure;
    }
}
