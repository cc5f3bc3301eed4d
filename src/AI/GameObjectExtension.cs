using JalveDex;
using UnityEngine;

public static class GameObjectExtension
{
    /// <summary>
    /// Whether the object takes damage (a hit box or a unit), so it does not block an AI's line of fire.
    /// </summary>
    public static bool GetDamageState(GameObject go)
    {
        if (go == null) return false;
        return go.GetComponent<HurtCheck>() != null || go.GetComponentInParent<TargetableObj>() != null;
    }
}
