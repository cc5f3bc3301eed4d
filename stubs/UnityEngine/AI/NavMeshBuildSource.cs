// Stand-in for UnityEngine.AI.NavMeshBuildSource: one piece of scene geometry a bake reads, here always a box of size
// (its own axes) placed by transform (the translation is its centre, the diagonal its scale; boxes are not rotated).
namespace UnityEngine.AI
{
    public partial struct NavMeshBuildSource
    {
        public Vector3 size;
        public Matrix4x4 transform;
    }
}
