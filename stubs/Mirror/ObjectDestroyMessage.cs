// Stand-in for Mirror's built-in ObjectDestroyMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct ObjectDestroyMessage : NetworkMessage
    {
        public uint netId;
    }
}
