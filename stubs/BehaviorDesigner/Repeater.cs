// Stands in for the BehaviorDesigner asset's Repeater: runs its child again each time it finishes, count times or
// for ever; with endOnFailure it stops at the child's first failure.
namespace BehaviorDesigner.Runtime.Tasks
{
    public partial class Repeater : Decorator
    {
        public int count = 1;
        public bool repeatForever;
        public bool endOnFailure;

        int m_Executions;

        public override void OnStart()
        {
            m_Executions = 0;
        }

        public override TaskStatus OnUpdate()
        {
            TaskStatus status = Children[0].Execute();
            if (status == TaskStatus.Running) return status;
            m_Executions++;
            if (endOnFailure && status == TaskStatus.Failure) return status;
            return repeatForever || m_Executions < count ? TaskStatus.Running : status;
        }
    }
}
