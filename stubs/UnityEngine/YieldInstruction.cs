// Stands in for the Unity engine's YieldInstruction: the base of what coroutines yield.
namespace UnityEngine
{
    public partial class YieldInstruction
    {
    }
}
