public static class AiData
{
    /// <summary>
    /// The move states of an AI; Patrol reads them from its path rows (1 or less walks).
    /// </summary>
    public enum AiMoveState
    {
        eMove_None = 0,
        eMove_Walk = 1,
        eMove_Run = 2,
    }
}
