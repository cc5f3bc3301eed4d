// Stands in for the Unity engine's Debug: writes log lines to the console.
using System;

namespace UnityEngine
{
    public static partial class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[warning] " + message);
        public static void LogError(object message) => Console.Error.WriteLine("[error] " + message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Console.Error.WriteLine("[exception] " + exception);
    }
}
