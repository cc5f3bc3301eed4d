// Stands in for the BehaviorDesigner asset's SharedRequired attribute: marks a field the editor wants bound to a tree
// variable.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    [AttributeUsage(AttributeTargets.Field)]
    public partial class SharedRequiredAttribute : Attribute
    {
    }
}
