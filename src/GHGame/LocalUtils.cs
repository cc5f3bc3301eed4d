namespace GHGame
{
    /// <summary>
    /// Local settings; fast mode (SetActiveEx switches only renderers and graphics) is off unless code sets it.
    /// </summary>
    public static class LocalUtils
    {
        public static bool IsFastMode;
    }
}
