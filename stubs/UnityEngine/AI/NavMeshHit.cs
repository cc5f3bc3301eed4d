// Stand-in for UnityEngine.AI.NavMeshHit: the point a NavMesh query found.
namespace UnityEngine.AI
{
    public partial struct NavMeshHit
    {
        public Vector3 position;
        public Vector3 normal;
        public float distance;
        public int mask;
        public bool hit;
    }
}
