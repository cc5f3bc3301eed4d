namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a skill's range: parameter 0 the skill, 1 the change in ten-thousandths.
    /// </summary>
    public class ChangeSkillRangeBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeSkillRange;
    }
}
