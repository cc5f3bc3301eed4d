namespace JalveDex.Buff
{
    /// <summary>
    /// The monster cannot be chosen as a target while it lasts.
    /// </summary>
    public class MonsterUnselectableBuff : FlagStateBuff
    {
        protected override int State => StateType.MonsterUnselectable;
    }
}
