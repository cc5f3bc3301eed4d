// Stand-in for UnityEngine.AI.NavMeshBuildSettings: the agent type a bake is made for.
namespace UnityEngine.AI
{
    public partial struct NavMeshBuildSettings
    {
    }
}
