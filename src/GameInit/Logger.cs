using System;

namespace GameInit
{
    /// <summary>
    /// Console log with a colour tag per line.
    /// </summary>
    public static class Logger
    {
        public static void Log(string color, string msg)
        {
            var old = Console.ForegroundColor;
            if (Enum.TryParse(color, true, out ConsoleColor c)) Console.ForegroundColor = c;
            Console.WriteLine(msg);
            Console.ForegroundColor = old;
        }
    }
}
