namespace JalveDex.Buff
{
    /// <summary>
    /// Changes an attribute of a skill's weapon: parameter 0 the skill, 1 the attribute, 2 the value.
    /// </summary>
    public class ChangeSkillWeaponAttrBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeSkillWeaponAttr;
    }
}
