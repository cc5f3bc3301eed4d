/*
 * Succeeds, allowing the AI to leave combat, unless it may enter a fight and still has targets;
 * missing AI info fails.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("TheEnd"), TaskDescription("是否可以脱战")]
public class CheckCanEnterFree : BehaviorBaseConditional
{
    public SharedTargetEntityList TargetList;

    public override TaskStatus OnUpdate()
    {
        if (m_AiInfo == null)
            return TaskStatus.Failure;

        if (m_AiInfo.IsCanEnterFight && TargetList.Value.Count > 0)
            return TaskStatus.Failure;

        return TaskStatus.Success;
    }
}
