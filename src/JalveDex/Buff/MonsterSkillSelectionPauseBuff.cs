namespace JalveDex.Buff
{
    /// <summary>
    /// The monster chooses no new skill while it lasts.
    /// </summary>
    public class MonsterSkillSelectionPauseBuff : FlagStateBuff
    {
        protected override int State => StateType.MonsterSkillSelectionPause;
    }
}
