using JalveDex;
using Mirror;
using UnityEngine;

public static partial class Fun
{
    /// <summary>The game of the room whose scene holds the object.</summary>
    public static GamePlay GetGamePlay(this GameObject go)
    {
        return GamePlay.GetOwner(go);
    }

    public static bool TryGetComponent<T>(NetworkIdentity identity)
    {
        return identity != null && identity.GetComponent<T>() != null;
    }
}
