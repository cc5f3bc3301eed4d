// Stand-in for UnityEngine.AI.NavMeshAgent: the engine's path-following component; here it holds its move settings
// (the battle's units move with LockStepAgentMovement).
namespace UnityEngine.AI
{
    public partial class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120f;
    }
}
