// Stands in for the Unity engine's Screen: the phone's screen in landscape, and its sleep setting.
namespace UnityEngine
{
    public static partial class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }
}
