namespace JalveDex
{
    public partial class TargetableObj
    {
        /// <summary>
        /// The unit's AI (monsters and AI-driven units; null for a player's unit).
        /// </summary>
        public AIBehaviorTreeCon AITree;
    }
}
