// Stand-in for Mirror's RemovePlayerOptions: what happens to the player object when it is taken from its connection.
namespace Mirror
{
    public enum RemovePlayerOptions
    {
        /// <summary>Keep the object spawned, only detach it from the connection.</summary>
        KeepActive,
        /// <summary>Unspawn it on the clients, keep it on the server.</summary>
        Unspawn,
        /// <summary>Destroy it on the server and the clients.</summary>
        Destroy
    }
}
