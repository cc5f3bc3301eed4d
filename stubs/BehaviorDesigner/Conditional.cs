// Stands in for the BehaviorDesigner asset's Conditional: a leaf task that checks something; a composite with an
// abort type evaluates it again while a later task runs.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract partial class Conditional : Task
    {
    }
}
