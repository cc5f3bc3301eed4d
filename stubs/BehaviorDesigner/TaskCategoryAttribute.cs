// Stands in for the BehaviorDesigner asset's TaskCategory attribute: the folder a task shows under in the editor.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class TaskCategoryAttribute : Attribute
    {
        public readonly string Category;

        public TaskCategoryAttribute(string category) { Category = category; }
    }
}
