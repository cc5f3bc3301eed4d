namespace JalveDex.Buff
{
    /// <summary>
    /// Caps the damage of one hit on the target at parameter 0.
    /// </summary>
    public class LimitDamage : FlagStateBuff
    {
        protected override int State => StateType.LimitDamage;
    }
}
