namespace JalveDex.Buff
{
    /// <summary>
    /// Changes what a shot costs: parameter 0 the weapon kind, 1 the change.
    /// </summary>
    public class ChangeBulletCastBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeBulletCast;
    }
}
