namespace Assets.JalveDex.Scripts.Game.FightEvent.FightEventOutBoard
{
    /// <summary>
    /// What a fight event does when it fires (FightEvent.FecOutBoard).
    /// </summary>
    public interface IFightEventOutBoard
    {
    }
}
