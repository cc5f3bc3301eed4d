// Stands in for the BehaviorDesigner asset's Selector: runs its children in order until one succeeds (like an OR);
// fails when all fail. While a child runs, an earlier composite child with a LowerPriority abort (or a conditional
// child, with a Self abort) whose answer has changed stops it, and the selector goes on from there.
namespace BehaviorDesigner.Runtime.Tasks
{
    public partial class Selector : Composite
    {
        public override TaskStatus OnUpdate()
        {
            if (m_Index < Children.Count && Children[m_Index].m_Running)
            {
                if (AbortsSelf)
                {
                    int changed = ChangedConditional(m_Index);
                    if (changed >= 0)
                    {
                        Children[m_Index].Abort();
                        m_Index = changed;
                        return TaskStatus.Success;
                    }
                }
                for (int i = 0; i < m_Index; i++)
                {
                    if (Children[i] is Composite branch && branch.AbortsLowerPriority
                        && branch.ChangedConditional(branch.m_Index + 1) >= 0)
                    {
                        Children[m_Index].Abort();
                        m_Index = i;
                        break;
                    }
                }
            }
            for (; m_Index < Children.Count; m_Index++)
            {
                TaskStatus status = Children[m_Index].Execute();
                if (status != TaskStatus.Failure) return status;
            }
            m_Index = Children.Count - 1;
            return TaskStatus.Failure;
        }
    }
}
