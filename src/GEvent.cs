/// <summary>
/// Holds the event-name strings passed to EventMgr; each value equals its field name, and the
/// fields are static but not readonly.
/// </summary>
class GEvent
{
    public static string UPDATE = "UPDATE";
    public static string UPDATE_SECOND = "UPDATE_SECOND";
    public static string APPLICATION_PAUSE = "APPLICATION_PAUSE";

    public static string CHANGE_HEART_TIME = "CHANGE_HEART_TIME";

	public static string CHANGE_SCORE = "CHANGE_SCORE";

	public static string CHANGE_LEVEL = "CHANGE_LEVEL";

	public static string RE_START = "RE_START";
}
