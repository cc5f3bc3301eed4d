// Stand-in for UnityEngine.AI.NavMeshPathStatus: whether a computed path reaches its end.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2,
    }
}
