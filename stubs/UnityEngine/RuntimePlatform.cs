// Stands in for the Unity engine's RuntimePlatform: the platforms the code tells apart.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
    }
}
