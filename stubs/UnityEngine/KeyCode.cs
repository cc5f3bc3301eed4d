// Stand-in for UnityEngine.KeyCode: the keys the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        S = 115,
    }
}
