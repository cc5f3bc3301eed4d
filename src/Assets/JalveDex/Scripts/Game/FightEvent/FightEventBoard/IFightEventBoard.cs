namespace Assets.JalveDex.Scripts.Game.FightEvent.FightEventBoard
{
    /// <summary>
    /// Where a fight event is listened for (FightEvent.FecBoard).
    /// </summary>
    public interface IFightEventBoard
    {
    }
}
