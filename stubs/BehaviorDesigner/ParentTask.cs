// Stands in for the BehaviorDesigner asset's ParentTask: a task that runs child tasks.
using System.Collections.Generic;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract partial class ParentTask : Task
    {
        public List<Task> Children = new List<Task>();

        internal override void Bind(BehaviorTree owner)
        {
            base.Bind(owner);
            foreach (Task child in Children) child.Bind(owner);
        }

        internal override void Awake()
        {
            base.Awake();
            foreach (Task child in Children) child.Awake();
        }

        internal override void Abort()
        {
            foreach (Task child in Children) child.Abort();
            base.Abort();
        }
    }
}
