namespace JalveDex
{
    /// <summary>What kind of model a CharacterNode sits on.</summary>
    public enum CharacterNodeViewType
    {
        Player = 0,
        Monster = 1,
        Npc = 2,
    }
}
