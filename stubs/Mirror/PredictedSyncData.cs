// Stand-in for Mirror's PredictedSyncData: one rigidbody state snapshot, registered by GeneratedNetworkCode.
using UnityEngine;

namespace Mirror
{
    public partial struct PredictedSyncData
    {
        public float deltaTime;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }
}
