namespace JalveDex.Buff
{
    /// <summary>
    /// The target ignores the next hits: parameter 0 per stack.
    /// </summary>
    public class IgnoreDamageNumBuff : FlagStateBuff
    {
        protected override int State => StateType.IgnoreDamageNum;
    }
}
