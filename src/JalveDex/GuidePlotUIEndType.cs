namespace JalveDex
{
    /// <summary>
    /// How a guide step's UI ends.
    /// </summary>
    public enum GuidePlotUIEndType
    {
        Click = 0,
    }
}
