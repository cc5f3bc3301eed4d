// Stands in for the Unity engine's QualitySettings: the render settings the game sets.
namespace UnityEngine
{
    public static partial class QualitySettings
    {
        public static int vSyncCount = 1;
    }
}
