namespace JalveDex
{
    /// <summary>
    /// Save states as SaveData.saveState holds them: Middle is a save taken inside the dungeon.
    /// </summary>
    public enum BattleSaveState
    {
        BattleSaveStateNone = 0,
        BattleSaveStateMiddle = 1,
    }
}
