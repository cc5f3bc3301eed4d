namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a scatter muzzle's projectiles: parameter 0 the launcher, 1 the attribute, 2 the value.
    /// </summary>
    public class ChangeScatterMuzzleProjectileAttrBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeScatterMuzzleProjectileAttr;
    }
}
