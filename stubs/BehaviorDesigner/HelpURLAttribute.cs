// Stands in for the BehaviorDesigner asset's HelpURL attribute: the documentation page the editor links a task to.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class HelpURLAttribute : Attribute
    {
        public readonly string URL;

        public HelpURLAttribute(string url) { URL = url; }
    }
}
