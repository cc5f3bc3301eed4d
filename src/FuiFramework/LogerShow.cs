using System;
using UnityEngine;

/// <summary>
/// The on-screen log panel; its toggle runs ChangeLogerFunc. Present only where a scene carries it.
/// </summary>
public class LogerShow : MonoBehaviour
{
    public static LogerShow ins;
    public Action ChangeLogerFunc;

    void Awake()
    {
        ins = this;
    }

    public void OnToggle()
    {
        if (ChangeLogerFunc != null)
        {
            ChangeLogerFunc();
        }
    }
}
