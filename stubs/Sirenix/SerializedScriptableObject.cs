// Stand-in for Odin Inspector's SerializedScriptableObject (Unity asset): a ScriptableObject whose
// [OdinSerialize] fields Odin's serializer fills; here the fields are set by code.
namespace Sirenix.OdinInspector
{
    public partial class SerializedScriptableObject : UnityEngine.ScriptableObject
    {
    }
}
