namespace JalveDex.Buff
{
    /// <summary>
    /// Raises what a skill consumes: parameter 0 the skill, 1 the extra.
    /// </summary>
    public class IncreaseSkillConsumeBuff : StateEntryBuff
    {
        protected override int State => StateType.IncreaseSkillConsume;
    }
}
