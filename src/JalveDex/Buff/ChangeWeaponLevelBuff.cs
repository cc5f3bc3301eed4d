namespace JalveDex.Buff
{
    /// <summary>
    /// Raises a weapon's level: parameter 0 the weapon kind, 1 the levels.
    /// </summary>
    public class ChangeWeaponLevelBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeWeaponLevel;
    }
}
