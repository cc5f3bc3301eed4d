// Stands in for the BehaviorDesigner asset's TaskIcon attribute: the icon a task shows in the editor.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class TaskIconAttribute : Attribute
    {
        public readonly string IconPath;

        public TaskIconAttribute(string iconPath) { IconPath = iconPath; }
    }
}
