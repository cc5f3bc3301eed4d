/*
 * Loads a bundle synchronously from the streaming path and passes it to callback at once; when
 * loading fails it logs an error and never runs callback.
 */
using System;
using UnityEngine;

/// <summary>
/// Loads asset bundles from the streaming folder.
/// </summary>
public class ABMgr
{
    public static ABMgr ins = new ABMgr();
    public bool isDebug;
    public int timeOut;
    public int threadSize;
    public int taskSize;
    public bool isAsync;

    public void LoadAB(string name, Action<AssetBundle> callback)
    {
        var ab = AssetBundle.LoadFromFile(PathUtil.GameStreamPath(name, false, true));
        if (ab == null)
        {
            Loger.Error("ABMgr load fail:" + name);
            return;
        }
        callback(ab);
    }
}
