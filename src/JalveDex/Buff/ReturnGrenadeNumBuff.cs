namespace JalveDex.Buff
{
    /// <summary>
    /// Gives grenades back: parameter 0 the grenade kind, 1 how many.
    /// </summary>
    public class ReturnGrenadeNumBuff : StateEntryBuff
    {
        protected override int State => StateType.ReturnGrenadeNum;
    }
}
