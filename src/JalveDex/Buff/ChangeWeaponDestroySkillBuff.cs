namespace JalveDex.Buff
{
    /// <summary>
    /// Changes the skill a weapon's projectile casts when it is destroyed: parameter 0 the weapon kind, 1 the skill.
    /// </summary>
    public class ChangeWeaponDestroySkillBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeWeaponDestroySkill;
    }
}
