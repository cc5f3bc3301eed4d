namespace JalveDex
{
    /// <summary>
    /// What made an NPC: nothing in particular, its room, or the start of a task.
    /// </summary>
    public enum NpcCreateType
    {
        None = 0,
        Room = 1,
        TaskStart = 2,
    }
}
