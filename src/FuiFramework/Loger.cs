using UnityEngine;

/// <summary>
/// The client's log: info only when the console is on, errors always.
/// </summary>
public class Loger
{
    public static bool isConsole = true;

    public static void Info(object msg)
    {
        if (isConsole)
        {
            Debug.Log(msg);
        }
    }

    public static void Error(object msg)
    {
        Debug.LogError(msg);
    }
}
