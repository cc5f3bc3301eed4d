namespace JalveDex.Buff
{
    /// <summary>
    /// The target takes no damage while it lasts (invincible state 12).
    /// </summary>
    public class IgnoreDamageBuff : FlagStateBuff
    {
        protected override int State => StateType.Invincible;
    }
}
