namespace JalveDex
{
    /// <summary>
    /// Whether a living thing moves (dynamic) or stands in place (static).
    /// </summary>
    public enum LIFE_TYPE
    {
        LIFE_DYNAMIC = 0,
        LIFE_STATIC = 1,
    }
}
