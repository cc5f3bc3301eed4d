// Stand-in for Mirror's built-in TimeSnapshotMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct TimeSnapshotMessage : NetworkMessage
    {
    }
}
