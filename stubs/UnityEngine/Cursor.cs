// Stand-in for UnityEngine.Cursor: the mouse cursor's visibility (no screen here, so it is only kept).
namespace UnityEngine
{
    public static partial class Cursor
    {
        public static bool visible { get; set; } = true;
    }
}
