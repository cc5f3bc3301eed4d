namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a skill's time: parameter 0 the skill, 1 the change in ten-thousandths.
    /// </summary>
    public class ChangeSkillTimeBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeSkillTime;
    }
}
