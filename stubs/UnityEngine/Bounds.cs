// Stands in for the Unity engine's Bounds: an axis-aligned box (center, extents).
using System;

namespace UnityEngine
{
    [Serializable]
    public partial struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

        public Vector3 size { get => extents * 2f; set => extents = value * 0.5f; }
    }
}
