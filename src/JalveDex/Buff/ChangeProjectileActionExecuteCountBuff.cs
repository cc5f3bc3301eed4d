namespace JalveDex.Buff
{
    /// <summary>
    /// Changes how often a projectile's action runs: parameter 0 the skill action, 1 the extra count.
    /// </summary>
    public class ChangeProjectileActionExecuteCountBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeProjectileActionExecuteCount;
    }
}
