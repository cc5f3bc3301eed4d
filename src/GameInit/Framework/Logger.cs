/*
 * Forwards each log level to the console logger with a fixed colour name. Errors also get an
 * "[error]" prefix, and LogMagenta writes nothing when show is false.
 */
namespace GameInit.Framework
{
    public static class Logger
    {
        public static void Log(string msg) => GameInit.Logger.Log("Gray", msg);

        public static void LogError(string msg) => GameInit.Logger.Log("Red", "[error] " + msg);

        public static void LogMagenta(string msg, bool show = true)
        {
            if (show) GameInit.Logger.Log("Magenta", msg);
        }

        public static void LogGreen(string msg) => GameInit.Logger.Log("Green", msg);

        public static void LogBlue(string msg) => GameInit.Logger.Log("Blue", msg);

        public static void LogYellow(string msg) => GameInit.Logger.Log("Yellow", msg);
    }
}
