/// <summary>
/// Int constants compared with int fields.
/// </summary>
public static class GlobalEnum
{
    /// <summary>A save's state when it was taken with the room cleared (ESaveLvlState.End).</summary>
    public const int SAVE_IN_COPY = (int)ESaveLvlState.End;
}
