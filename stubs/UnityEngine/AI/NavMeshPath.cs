// Stand-in for UnityEngine.AI.NavMeshPath: the corners of a path NavMesh.CalculatePath found.
namespace UnityEngine.AI
{
    public partial class NavMeshPath
    {
        public Vector3[] corners = System.Array.Empty<Vector3>();
        public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;

        public void ClearCorners()
        {
            corners = System.Array.Empty<Vector3>();
            status = NavMeshPathStatus.PathInvalid;
        }
    }
}
