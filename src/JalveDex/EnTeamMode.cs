namespace JalveDex
{
    /// <summary>
    /// The team mode whose runs keep a save (BattleRoomData.teamMode 1).
    /// </summary>
    public enum EnTeamMode
    {
        None = 0,
        TT_Four = 1,
    }
}
