// Stand-in for UnityEngine.StateMachineBehaviour and AnimatorStateInfo: a script on an animator state, told when the
// state is entered and left (the Animator stand-in runs no state machine).
namespace UnityEngine
{
    public abstract partial class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public struct AnimatorStateInfo
    {
    }
}
