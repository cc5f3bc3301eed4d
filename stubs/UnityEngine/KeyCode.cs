// Stands in for the Unity engine's KeyCode: the keys the game reads, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Space = 32,
        A = 97,
        D = 100,
        S = 115,
    }
}
