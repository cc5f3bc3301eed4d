namespace JalveDex.Buff
{
    /// <summary>
    /// Replaces a skill: parameter 0 the skill, 1 the skill used instead.
    /// </summary>
    public class ReplaceSkillBuff : StateEntryBuff
    {
        protected override int State => StateType.ReplaceSkill;
    }
}
