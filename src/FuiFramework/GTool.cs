using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Small helpers of the client: resources, fonts, random numbers, destroying objects.
/// </summary>
public class GTool
{
    public static bool isMergerLod = true;
    public static int groundLayer;
    /// <summary>Registered fonts: name to file.</summary>
    public static Dictionary<string, string> fonts = new Dictionary<string, string>();

    /// <summary>
    /// Loads a prefab by resource path and gives back an instance. No art ships here, so the
    /// instance is a blank object named after the resource.
    /// </summary>
    public static void LoadRes(string path, Action<object> callback)
    {
        callback(new GameObject(Path.GetFileName(path)));
    }

    public static void DestoryObject(object obj)
    {
        if (obj is UnityEngine.Object o && o != null)
        {
            UnityEngine.Object.Destroy(o);
        }
    }

    /// <summary>
    /// An int from min (inclusive) to max (exclusive).
    /// </summary>
    public static int Random(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    /// <summary>
    /// Removes and disposes every child of the component.
    /// </summary>
    public static void FuiClearChild(FairyGUI.GComponent com)
    {
        com.RemoveChildren(0, -1, true);
    }

    public static void LoadFont(string name, string file, Action callback)
    {
        fonts[name] = file;
        callback();
    }
}
