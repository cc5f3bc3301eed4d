// Stand-in for Mirror's built-in EntityStateMessageUnreliableDelta (fields as GeneratedNetworkCode reads and writes them).
using System;

namespace Mirror
{
    public partial struct EntityStateMessageUnreliableDelta : NetworkMessage
    {
        public byte baselineTick;
        public uint netId;
        public ArraySegment<byte> payload;
    }
}
