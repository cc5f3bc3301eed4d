// Stand-in for UnityEngine.SphereCollider: a sphere collider (center, radius); the physics queries see its
// bounding box.
namespace UnityEngine
{
    public partial class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;

        public float radius
        {
            get => size.x * 0.5f;
            set => size = Vector3.one * (value * 2);
        }
    }
}
