namespace JalveDex
{
    /// <summary>
    /// The room's team mode as BattleRoomData.teamMode holds it: 1 is the single-player run that
    /// keeps a save.
    /// </summary>
    public static class RoomMode
    {
        public const int PVE = 1;
    }
}
