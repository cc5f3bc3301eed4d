namespace JalveDex.Buff
{
    /// <summary>
    /// The target takes no damage from attackers farther than parameter 0 (cm).
    /// </summary>
    public class IgnoreDamageRange : FlagStateBuff
    {
        protected override int State => StateType.IgnoreDamageRange;
    }
}
