// Stand-in for Mirror's built-in CommandMessage (fields as GeneratedNetworkCode reads and writes them).
using System;

namespace Mirror
{
    public partial struct CommandMessage : NetworkMessage
    {
        public uint netId;
        public byte componentIndex;
        public ushort functionHash;
        public ArraySegment<byte> payload;
    }
}
