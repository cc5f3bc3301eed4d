namespace JalveDex.Buff
{
    /// <summary>
    /// Raises the damage the target's buffs deal: parameter 0 in ten-thousandths per stack.
    /// </summary>
    public class ExBuffHarmBuff : FlagStateBuff
    {
        protected override int State => StateType.ExBuffHarm;
    }
}
