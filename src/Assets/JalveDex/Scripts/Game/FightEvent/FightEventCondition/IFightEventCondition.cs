namespace Assets.JalveDex.Scripts.Game.FightEvent.FightEventCondition
{
    /// <summary>
    /// A fight event's trigger condition.
    /// </summary>
    public interface IFightEventCondition
    {
        FECType FecType { get; }
        bool CanCondition();
    }
}
