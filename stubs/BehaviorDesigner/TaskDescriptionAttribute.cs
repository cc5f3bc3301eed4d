// Stands in for the BehaviorDesigner asset's TaskDescription attribute: a task's description in the editor.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class TaskDescriptionAttribute : Attribute
    {
        public readonly string Description;

        public TaskDescriptionAttribute(string description) { Description = description; }
    }
}
