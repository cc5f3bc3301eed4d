// Stands in for the BehaviorDesigner asset's SharedVariable: a value a task field holds; when the tree names it, all
// tasks bound to that name hold the same instance and so share the value.
namespace BehaviorDesigner.Runtime
{
    public abstract partial class SharedVariable
    {
        public string Name { get; set; }

        public abstract object GetValue();

        public abstract void SetValue(object value);
    }
}
