namespace JalveDex.Buff
{
    /// <summary>
    /// Hits do not interrupt the target's armor regeneration while it lasts.
    /// </summary>
    public class NoInterruptArmorRegenBuff : FlagStateBuff
    {
        protected override int State => StateType.NoInterruptArmorRegen;
    }
}
