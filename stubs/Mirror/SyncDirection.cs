// Stand-in for Mirror's SyncDirection: which side owns a NetworkBehaviour's SyncVars and SyncObjects.
namespace Mirror
{
    public enum SyncDirection
    {
        ServerToClient,
        ClientToServer
    }
}
