// Stand-in for UnityEngine.CapsuleCollider: an upright capsule (center, radius, height); the physics
// queries see its bounding box.
namespace UnityEngine
{
    public partial class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        /// <summary>The capsule's axis: 0 x, 1 y (upright), 2 z.</summary>
        public int direction = 1;

        public float radius
        {
            get => size.x * 0.5f;
            set => size = new Vector3(value * 2, Mathf.Max(size.y, value * 2), value * 2);
        }

        public float height
        {
            get => size.y;
            set => size = new Vector3(size.x, value, size.z);
        }
    }
}
