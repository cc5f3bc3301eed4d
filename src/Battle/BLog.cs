using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Battle-server log lines with string.Format arguments.
    /// </summary>
    public static class BLog
    {
        public static void Error(string format, params object[] args)
        {
            Debug.LogError(args == null || args.Length == 0 ? format : string.Format(format, args));
        }
    }
}
