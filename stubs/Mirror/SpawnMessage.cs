// Stand-in for Mirror's built-in SpawnMessage (fields as GeneratedNetworkCode reads and writes them).
using System;
using UnityEngine;

namespace Mirror
{
    public partial struct SpawnMessage : NetworkMessage
    {
        public uint netId;
        public SpawnFlags spawnFlags;
        public ulong sceneId;
        public uint assetId;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
        public ArraySegment<byte> payload;
    }
}
