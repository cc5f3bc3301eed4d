namespace JalveDex.Buff
{
    /// <summary>
    /// Shortens a skill's interval: parameter 0 the skill, 1 the ms taken off.
    /// </summary>
    public class DescSkillIntervalBuff : StateEntryBuff
    {
        protected override int State => StateType.DescSkillInterval;
    }
}
