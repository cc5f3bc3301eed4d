// Stand-in for UnityEngine.RuntimeAnimatorController: the controller asset an Animator runs (its name).
namespace UnityEngine
{
    public partial class RuntimeAnimatorController : Object
    {
    }
}
