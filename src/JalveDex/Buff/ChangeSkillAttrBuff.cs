namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a skill attribute: parameter 0 the skill, 1 the attribute, 2 the value.
    /// </summary>
    public class ChangeSkillAttrBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeSkillAttr;
    }
}
