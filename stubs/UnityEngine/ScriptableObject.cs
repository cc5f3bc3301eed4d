// Stands in for the Unity engine's ScriptableObject: a data object that lives outside the scene.
namespace UnityEngine
{
    public partial class ScriptableObject : Object
    {
    }
}
