// Stand-in for Mirror's SyncData: one transform snapshot (position, rotation, scale), registered by GeneratedNetworkCode.
using UnityEngine;

namespace Mirror
{
    public partial struct SyncData
    {
        public Vector3 position;
        public Quaternion quatRotation;
        public Vector3 scale;
    }
}
