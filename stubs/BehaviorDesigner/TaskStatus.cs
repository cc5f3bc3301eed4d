// Stands in for the BehaviorDesigner asset's TaskStatus: what a task answers on each tick.
namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus
    {
        Inactive,
        Failure,
        Success,
        Running
    }
}
