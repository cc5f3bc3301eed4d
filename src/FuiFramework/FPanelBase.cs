/*
 * Every AddEventListener call both registers with EventMgr.ins and records the (key, delegate)
 * pair, so RemoveAllEventListener can replay the list to undo them all.
 */
using System;
using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// One open UI panel: its config id and settings, window, view and UI object, and the event
/// listeners its UI added (removed together when it closes).
/// </summary>
public class FPanelBase
{
    public int id;
    public GComponent view;
    public Window window;
    public UIBase ui;
    /// <summary>
    /// Set by FPanelMgr.SetUIParent; FPanelMgr.CloseUI closes this panel when it closes the parent.
    /// </summary>
    public FPanelBase parent;
    public int winType;
    /// <summary>
    /// FPanelMgr.CloseAll closes this panel when this level is below the level passed in.
    /// </summary>
    public int closeLevel;
    public bool isAsync;

    List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

    public int GetId()
    {
        return id;
    }

    public void AddEventListener(string key, EventFunc func)
    {
        EventMgr.ins.AddListener(key, func);
        Keep(key, func);
    }

    public void AddEventListener(string key, Action func)
    {
        EventMgr.ins.AddListener(key, func);
        Keep(key, func);
    }

    void Keep(string key, Delegate func)
    {
        var kv = new KeyValuePair<string, Delegate>(key, func);
        // KeyValuePair equality compares key and delegate, and equal delegates (same method and
        // target) match, so adding one listener twice keeps a single record.
        if (!listeners.Contains(kv)) listeners.Add(kv);
    }

    public void RemoveEventListener(string key, EventFunc func)
    {
        EventMgr.ins.RemoveListener(key, func);
        listeners.Remove(new KeyValuePair<string, Delegate>(key, func));
    }

    public void RemoveEventListener(string key, Action func)
    {
        EventMgr.ins.RemoveListener(key, func);
        listeners.Remove(new KeyValuePair<string, Delegate>(key, func));
    }

    public void RemoveAllEventListener()
    {
        foreach (var kv in listeners)
        {
            // Each record is removed through the overload for the kind it was added with; the list
            // is then cleared, so a second call does nothing.
            if (kv.Value is EventFunc f) EventMgr.ins.RemoveListener(kv.Key, f);
            else EventMgr.ins.RemoveListener(kv.Key, (Action)kv.Value);
        }
        listeners.Clear();
    }
}
