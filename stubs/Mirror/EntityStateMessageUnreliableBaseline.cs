// Stand-in for Mirror's built-in EntityStateMessageUnreliableBaseline (fields as GeneratedNetworkCode reads and writes them).
using System;

namespace Mirror
{
    public partial struct EntityStateMessageUnreliableBaseline : NetworkMessage
    {
        public byte baselineTick;
        public uint netId;
        public ArraySegment<byte> payload;
    }
}
