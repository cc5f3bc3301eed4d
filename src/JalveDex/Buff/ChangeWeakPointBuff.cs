namespace JalveDex.Buff
{
    /// <summary>
    /// Raises the damage weak points take: parameter 0 in ten-thousandths per stack.
    /// </summary>
    public class ChangeWeakPointBuff : FlagStateBuff
    {
        protected override int State => StateType.ChangeWeakPoint;
    }
}
