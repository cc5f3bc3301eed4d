using System;
using FairyGUI;
using UnityEngine;

/// <summary>
/// App-wide switches and the factory of the windows UI panels open in.
/// </summary>
public class AppConfig
{
    public static AppConfig ins = new AppConfig();

    public bool IsDebug = false;

    public bool IsEditor
    {
        get { return Application.isEditor; }
    }

    public Func<int, int, Window> CreateWindow = (id, anima) => new Window();
}
