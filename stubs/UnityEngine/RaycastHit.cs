// Stand-in for UnityEngine.RaycastHit: what a ray hit and where.
namespace UnityEngine
{
    public partial struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider != null ? collider.transform : null;
    }
}
