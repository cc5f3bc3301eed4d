// Stands in for the BehaviorDesigner asset's Action: a leaf task that does something.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract partial class Action : Task
    {
    }
}
