using UnityEngine;

/// <summary>
/// The game's shared helpers.
/// </summary>
public static partial class Fun
{
    public static void LNErr(string sMsg)
    {
        Debug.LogError(sMsg);
    }

    public static void YJErr(string sMsg)
    {
        Debug.LogError(sMsg);
    }
}
