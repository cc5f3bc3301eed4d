namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a weapon's skill: parameter 0 the weapon kind, 1 the skill used instead.
    /// </summary>
    public class ChangeWeaponSkillBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeWeaponSkill;
    }
}
