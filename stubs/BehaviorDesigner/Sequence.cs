// Stands in for the BehaviorDesigner asset's Sequence: runs its children in order until one fails (like an AND);
// succeeds when all succeed. With a Self abort, a conditional before the running child that now fails ends it.
namespace BehaviorDesigner.Runtime.Tasks
{
    public partial class Sequence : Composite
    {
        public override TaskStatus OnUpdate()
        {
            if (AbortsSelf && m_Index < Children.Count && Children[m_Index].m_Running)
            {
                int changed = ChangedConditional(m_Index);
                if (changed >= 0)
                {
                    Children[m_Index].Abort();
                    m_Index = changed;
                    return TaskStatus.Failure;
                }
            }
            for (; m_Index < Children.Count; m_Index++)
            {
                TaskStatus status = Children[m_Index].Execute();
                if (status != TaskStatus.Success) return status;
            }
            m_Index = Children.Count - 1;
            return TaskStatus.Success;
        }
    }
}
