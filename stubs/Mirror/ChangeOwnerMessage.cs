// Stand-in for Mirror's built-in ChangeOwnerMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct ChangeOwnerMessage : NetworkMessage
    {
        public uint netId;
        public SpawnFlags spawnFlags;
    }
}
