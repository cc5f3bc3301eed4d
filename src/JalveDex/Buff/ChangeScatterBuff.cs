namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a weapon's scatter: parameter 0 the weapon kind, 1 the change in ten-thousandths.
    /// </summary>
    public class ChangeScatterBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeScatter;
    }
}
