// Stands in for the Unity engine's RuntimeInitializeLoadType: when a RuntimeInitializeOnLoadMethod runs.
namespace UnityEngine
{
    public enum RuntimeInitializeLoadType
    {
        AfterSceneLoad = 0,
        BeforeSceneLoad = 1,
    }
}
