namespace JalveDex.Buff
{
    /// <summary>
    /// The target's shots use no rounds while it lasts.
    /// </summary>
    public class NoAmmoBuff : FlagStateBuff
    {
        protected override int State => StateType.NoAmmo;
    }
}
