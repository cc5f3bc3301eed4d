// Stand-in for Mirror's built-in ObjectHideMessage (fields as GeneratedNetworkCode reads and writes them).

namespace Mirror
{
    public partial struct ObjectHideMessage : NetworkMessage
    {
        public uint netId;
    }
}
