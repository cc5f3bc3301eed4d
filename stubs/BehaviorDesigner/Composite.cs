// Stands in for the BehaviorDesigner asset's Composite: a parent task that runs its children in order, keeping the
// index of the child it is on; with an abort type its conditional children are evaluated again while a later task
// runs.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract partial class Composite : ParentTask
    {
        public AbortType abortType = AbortType.None;

        /// <summary>The child running now, or the one whose answer ended the last run.</summary>
        internal int m_Index;

        public override void OnStart()
        {
            m_Index = 0;
        }

        internal bool AbortsSelf => abortType == AbortType.Self || abortType == AbortType.Both;

        internal bool AbortsLowerPriority => abortType == AbortType.LowerPriority || abortType == AbortType.Both;

        /// <summary>
        /// Evaluates again the conditional children before <paramref name="end"/>; returns the index of the first whose
        /// answer differs from the one it gave when it last ran, or -1.
        /// </summary>
        internal int ChangedConditional(int end)
        {
            for (int i = 0; i < end && i < Children.Count; i++)
            {
                if (!(Children[i] is Conditional conditional)) continue;
                TaskStatus before = conditional.m_Status;
                conditional.m_Status = conditional.OnUpdate();
                if (conditional.m_Status != before) return i;
            }
            return -1;
        }
    }
}
