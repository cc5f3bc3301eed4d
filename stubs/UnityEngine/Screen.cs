// Stand-in for UnityEngine.Screen: a fixed portrait phone screen.
namespace UnityEngine
{
    public static partial class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }
}
