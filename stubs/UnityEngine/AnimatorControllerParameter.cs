// Stand-in for UnityEngine.AnimatorControllerParameter: one parameter of an animator controller.
namespace UnityEngine
{
    public partial class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
    }
}
