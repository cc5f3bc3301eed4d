// Stands in for the BehaviorDesigner asset's Decorator: a parent task with a single child.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract partial class Decorator : ParentTask
    {
    }
}
