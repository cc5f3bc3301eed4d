// Stands in for the Unity engine's SystemLanguage: the device languages the code tells apart.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Japanese = 22,
        Korean = 23,
        ChineseTraditional = 41,
    }
}
