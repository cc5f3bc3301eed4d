namespace JalveDex
{
    /// <summary>
    /// Save states as SaveData.saveState holds them: 1 is a save taken inside the dungeon (the run
    /// stopped at a room and goes on from it).
    /// </summary>
    public static class GlobalEnum
    {
        public const int SAVE_IN_COPY = 1;
    }
}
