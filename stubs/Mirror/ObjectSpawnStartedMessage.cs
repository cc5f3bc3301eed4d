// Stand-in for Mirror's built-in ObjectSpawnStartedMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct ObjectSpawnStartedMessage : NetworkMessage
    {
    }
}
