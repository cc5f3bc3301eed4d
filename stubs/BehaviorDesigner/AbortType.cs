// Stands in for the BehaviorDesigner asset's AbortType: which running tasks a composite's conditionals may stop when
// their answer changes (its own later children, the lower-priority branches after it, or both).
namespace BehaviorDesigner.Runtime.Tasks
{
    public enum AbortType
    {
        None,
        Self,
        LowerPriority,
        Both
    }
}
