// Stand-in for Mirror's built-in ObjectSpawnFinishedMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct ObjectSpawnFinishedMessage : NetworkMessage
    {
    }
}
