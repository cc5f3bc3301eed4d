// Stands in for the Unity engine's Input: keys are fed by the host (PressKey/ReleaseKey, as a keyboard would) and
// read by the game; a key pressed before a frame reads as "down" during that frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Input
    {
        static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();

        public static void PressKey(KeyCode key)
        {
            s_Held.Add(key);
            s_DownFrame[key] = Time.frameCount + 1;
        }

        public static void ReleaseKey(KeyCode key)
        {
            s_Held.Remove(key);
            s_UpFrame[key] = Time.frameCount + 1;
        }

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => s_DownFrame.TryGetValue(key, out int f) && f == Time.frameCount;

        public static bool GetKeyUp(KeyCode key) => s_UpFrame.TryGetValue(key, out int f) && f == Time.frameCount;
    }
}
