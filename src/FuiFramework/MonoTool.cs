using System;
using UnityEngine;

/// <summary>
/// Calls onDestroy when the GameObject it is put on is destroyed.
/// </summary>
public class MonoTool : MonoBehaviour
{
    Action onDestroy;

    public static MonoTool Create(GameObject go, Action onDestroy)
    {
        var tool = go.AddComponent<MonoTool>();
        tool.onDestroy = onDestroy;
        return tool;
    }

    void OnDestroy()
    {
        if (onDestroy != null)
        {
            onDestroy();
        }
    }
}
