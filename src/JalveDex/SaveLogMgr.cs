namespace JalveDex
{
    /// <summary>The GM modes' save-log switch: while on, the run's saves are logged.</summary>
    public static class SaveLogMgr
    {
        public static bool IsSaveLogState;
    }
}
