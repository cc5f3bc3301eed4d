// Stand-in for Mirror's built-in EntityStateMessage (fields as GeneratedNetworkCode reads and writes them).
using System;

namespace Mirror
{
    public partial struct EntityStateMessage : NetworkMessage
    {
        public uint netId;
        public ArraySegment<byte> payload;
    }
}
