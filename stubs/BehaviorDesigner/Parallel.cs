// Stands in for the BehaviorDesigner asset's Parallel: runs all its children on each tick; fails (stopping the
// others) as soon as one fails, succeeds when all have succeeded.
using System.Collections.Generic;

namespace BehaviorDesigner.Runtime.Tasks
{
    public partial class Parallel : Composite
    {
        readonly List<TaskStatus> m_Results = new List<TaskStatus>();

        public override void OnStart()
        {
            base.OnStart();
            m_Results.Clear();
            foreach (Task child in Children) m_Results.Add(TaskStatus.Inactive);
        }

        public override TaskStatus OnUpdate()
        {
            bool running = false;
            for (int i = 0; i < Children.Count; i++)
            {
                if (m_Results[i] == TaskStatus.Success) continue;
                m_Results[i] = Children[i].Execute();
                if (m_Results[i] == TaskStatus.Failure)
                {
                    foreach (Task child in Children) child.Abort();
                    return TaskStatus.Failure;
                }
                running |= m_Results[i] == TaskStatus.Running;
            }
            return running ? TaskStatus.Running : TaskStatus.Success;
        }
    }
}
