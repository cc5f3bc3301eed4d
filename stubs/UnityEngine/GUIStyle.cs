// Stands in for the Unity engine's GUIStyle: the look of an immediate-mode GUI label; nothing is drawn here.
namespace UnityEngine
{
    public partial class GUIStyle
    {
    }
}
