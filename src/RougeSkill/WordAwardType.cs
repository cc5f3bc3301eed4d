namespace JalveDex
{
    /// <summary>Kind of a rogue word (WordEntry.m_nType) and of a draw (DrawWordEntry.m_nType).</summary>
    public enum WordAwardType
    {
        None = 0,
        Common = 1,
        Core = 2,
        SuperCore = 3,
    }

    /// <summary>Where a player's choice among offered items stands.</summary>
    public enum SelectState
    {
        None = 0,
        Selecting = 1,
        Selected = 2,
    }

    /// <summary>Weapon and word quality tiers; orange words are GOLD.</summary>
    public enum CSWeaponLevel
    {
        WHITE = 1,
        GREEN = 3,
        RED = 4,
        YELLOW = 5,
        GOLD = 6,
    }
}
