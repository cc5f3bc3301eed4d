// Stand-in for UnityEngine.Input: keys and the pointer fed by the program (an example's typed input or
// a test) instead of a device. A key fed with PressKey is down in the coming frame and up in the next.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Input
    {
        private static readonly Dictionary<KeyCode, int> PressFrame = new Dictionary<KeyCode, int>();

        public static Vector3 mousePosition;

        public static void PressKey(KeyCode key)
        {
            PressFrame[key] = Time.frameCount + 1;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return PressFrame.TryGetValue(key, out int frame) && frame == Time.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return PressFrame.TryGetValue(key, out int frame) && frame + 1 == Time.frameCount;
        }
    }
}
