namespace JalveDex.Buff
{
    /// <summary>
    /// Changes how often a split triggers: parameter 0 the skill action, 1 the extra count.
    /// </summary>
    public class ChangeSplitTriggerExecuteCountBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeSplitTriggerExecuteCount;
    }
}
