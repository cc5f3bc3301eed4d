namespace JalveDex.Buff
{
    /// <summary>
    /// Raises the target's damage on near targets: parameter 0 in ten-thousandths per stack, parameter 1 the range in cm.
    /// </summary>
    public class RangeDamageBuff : FlagStateBuff
    {
        protected override int State => StateType.RangeDamage;
    }
}
