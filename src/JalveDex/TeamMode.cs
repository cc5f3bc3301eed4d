namespace JalveDex
{
    /// <summary>
    /// Team modes of a room (BattleRoomData.teamMode): TEAM is the run that keeps a save.
    /// </summary>
    public enum TeamMode
    {
        None = 0,
        TEAM = 1,
    }
}
