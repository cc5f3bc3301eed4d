namespace JalveDex.Buff
{
    /// <summary>
    /// The target cannot die while it lasts: a hit leaves it at least 1 HP.
    /// </summary>
    public class IgnoreDeathBuff : FlagStateBuff
    {
        protected override int State => StateType.IgnoreDeath;
    }
}
