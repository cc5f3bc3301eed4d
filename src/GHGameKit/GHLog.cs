using UnityEngine;

namespace GHGameKit
{
    /// <summary>The game's log: errors, warnings and highlighted lines to the engine's log.</summary>
    public static class GHLog
    {
        public static void Log(string sMsg)
        {
            Debug.Log(sMsg);
        }

        public static void Warning(string sMsg)
        {
            Debug.LogWarning(sMsg);
        }

        public static void Error(string sMsg)
        {
            Debug.LogError(sMsg);
        }

        /// <summary>A line to notice (shown red in the editor).</summary>
        public static void Log_Red(string sMsg)
        {
            Debug.LogWarning(sMsg);
        }
    }
}
