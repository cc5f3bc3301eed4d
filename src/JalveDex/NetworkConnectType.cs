namespace JalveDex
{
    /// <summary>
    /// How a player's connection to a room began.
    /// </summary>
    public enum NetworkConnectType
    {
        Connect,
        Reconnect
    }
}
