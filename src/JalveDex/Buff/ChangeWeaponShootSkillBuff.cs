namespace JalveDex.Buff
{
    /// <summary>
    /// Changes the skill a weapon casts when it shoots: parameter 0 the weapon kind, 1 the skill.
    /// </summary>
    public class ChangeWeaponShootSkillBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeWeaponShootSkill;
    }
}
