/*
 * Keeps views as a stack of FPanelBase records with the last item on top, and every open, close
 * and lookup goes through that list. ShowUI either raises an open panel or loads the package,
 * builds the view, creates the UI type named by clazz, runs its setup hooks in a fixed order and
 * tells the old and new tops. CloseUI unlinks a panel, closes its children, clears its listeners,
 * disposes its window and notifies the panel that becomes top.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FairyGUI;

/// <summary>
/// Opens UI panels in windows on GRoot and keeps them as a stack (the last is the top): builds
/// the view from its package, creates the UI class named in the config and drives its lifecycle.
/// </summary>
public class FPanelMgr
{
    public static FPanelMgr ins = new FPanelMgr();

    public Action<bool> HideCameraFunc;
    public Action<int> PlaySound;
    GGraph modal;
    List<FPanelBase> views = new List<FPanelBase>();

    public void Init()
    {
        views.Clear();
    }

    public void SetModel(GGraph model)
    {
        modal = model;
    }

    /// <summary>
    /// AddPackage takes the package path, but objects are created and packages removed by name,
    /// taken as the path's last segment; for example "UI/Bag" gives "Bag".
    /// </summary>
    static string PackageName(string package)
    {
        return Path.GetFileName(package);
    }

    /// <summary>
    /// clazz must be a full type name with its namespace; the first loaded assembly defining it
    /// wins, and null means the panel cannot be built.
    /// </summary>
    static Type FindType(string clazz)
    {
        foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            var t = asm.GetType(clazz);
            if (t != null) return t;
        }
        return null;
    }

    public FPanelBase ShowUI(int id, object data, Action<FPanelBase> callback, string clazz, string package, string panel,
        int winType, int anima, int thick, bool isMore, int topState, int closeLevel, int hideCamera, bool autoClear, int uiSound)
    {
        FPanelBase bar;
        // With isMore false an open panel with the same id is reused; with isMore true a new
        // instance is always stacked on top.
        if (!isMore && (bar = GetViewById(id)) != null)
        {
            // Already open: brought to the top and set up again.
            var oldTop = GetViewByTop();
            views.Remove(bar);
            views.Add(bar);
            bar.window.Show();
            bar.ui.OnSetData(data);
            bar.ui.OnBarInit(false);
            if (oldTop != bar)
            {
                oldTop.ui.OnBarMoveToTop(false);
                bar.ui.OnBarMoveToTop(true);
            }
            callback?.Invoke(bar);
            return bar;
        }
        // On a missing package, view or UI type the method logs, returns null and never runs
        // callback.
        if (UIPackage.AddPackage(package) == null)
        {
            Loger.Error("FPanelMgr package not found:" + package);
            return null;
        }
        var view = UIPackage.CreateObject(PackageName(package), panel) as GComponent;
        Type type = FindType(clazz);
        if (view == null || type == null)
        {
            Loger.Error("FPanelMgr can't create " + package + "/" + panel + " " + clazz);
            return null;
        }
        var top = GetViewByTop();
        bar = new FPanelBase { id = id, view = view, winType = winType, closeLevel = closeLevel };
        bar.window = AppConfig.ins.CreateWindow(id, anima);
        bar.window.contentPane = view;
        bar.ui = (UIBase)Activator.CreateInstance(type);
        bar.ui.InitPanelParam(bar, bar.window, view);
        // The panel is pushed before its hooks run, so GetViewByTop already returns it inside
        // OnSetData and OnBarInit; the previous top was captured earlier for that reason.
        views.Add(bar);
        bar.window.Show();
        bar.ui.OnSetData(data);
        bar.ui.OnBarInit(true);
        bar.ui.OnBarSetListener();
        // The old top hears OnBarMoveToTop(false) only after the new panel is fully set up.
        if (top != null)
        {
            top.ui.OnBarMoveToTop(false);
        }
        bar.ui.OnBarMoveToTop(true);
        if (uiSound > 0 && PlaySound != null)
        {
            PlaySound(uiSound);
        }
        callback?.Invoke(bar);
        return bar;
    }

    public void SetUIParent(FPanelBase panel, FPanelBase parent)
    {
        panel.parent = parent;
    }

    public void SetAsync(FPanelBase panel, bool isAsync)
    {
        if (panel != null) panel.isAsync = isAsync;
    }

    public void AddPackage(string package, Action onLoadComplete, FPanelBase parent)
    {
        if (UIPackage.AddPackage(package) == null)
        {
            Loger.Error("FPanelMgr package not found:" + package);
            return;
        }
        onLoadComplete?.Invoke();
    }

    public void RemovePackage(string package)
    {
        UIPackage.RemovePackage(PackageName(package));
    }

    public void CreateObject(string package, string panel, Action<GObject> callback, bool isAutoAddPack, FPanelBase parent, bool isAsync)
    {
        if (isAutoAddPack)
        {
            UIPackage.AddPackage(package);
        }
        callback(CreateObject(package, panel));
    }

    public GObject CreateObject(string package, string panel)
    {
        var obj = UIPackage.CreateObject(PackageName(package), panel);
        if (obj == null)
        {
            Loger.Error("FPanelMgr can't create " + package + "/" + panel);
        }
        return obj;
    }

    public int GetViewCount()
    {
        return views.Count;
    }

    public FPanelBase GewViewByIndex(int index)
    {
        return index >= 0 && index < views.Count ? views[index] : null;
    }

    public int GetIndexByView(GComponent view)
    {
        return views.FindIndex(v => v.view == view);
    }

    public int GetIndexById(int id)
    {
        return views.FindLastIndex(v => v.id == id);
    }

    public FPanelBase GetViewByTop()
    {
        return views.Count > 0 ? views[views.Count - 1] : null;
    }

    public FPanelBase GetViewById(int id)
    {
        // With several instances of one id, the most recently stacked one is returned.
        return views.FindLast(v => v.id == id);
    }

    public bool HasUI(int id)
    {
        return GetViewById(id) != null;
    }

    public bool CloseUI(int id)
    {
        return CloseUI(GetViewById(id));
    }

    public bool CloseUI(GComponent view)
    {
        return CloseUI(views.Find(v => v.view == view));
    }

    /// <summary>
    /// Closes the panel and the panels opened as its children; the new top is told so.
    /// </summary>
    public bool CloseUI(FPanelBase bar)
    {
        // A null or already closed panel returns false, which lets recursive and bulk closes pass
        // over panels removed earlier.
        int index = bar == null ? -1 : views.IndexOf(bar);
        if (index == -1)
        {
            return false;
        }
        bool wasTop = index == views.Count - 1;
        // The panel leaves the list before its children are searched, so the recursion cannot
        // reach it again; each child closes its own children the same way.
        views.RemoveAt(index);
        foreach (var child in views.FindAll(v => v.parent == bar))
        {
            CloseUI(child);
        }
        bar.ui.RemoveAllEventListener();
        bar.ui.OnBarClose(true);
        bar.window.Hide();
        bar.window.Dispose();
        var top = GetViewByTop();
        // wasTop was taken before removal. Example: closing C in [A, B, C] tells B it is top,
        // while closing A leaves C on top and sends nothing.
        if (wasTop && top != null)
        {
            top.ui.OnBarMoveToTop(true);
        }
        return true;
    }

    public void CloseLastById(int id, params int[] expands)
    {
        CloseUI(id);
        foreach (var other in expands)
        {
            CloseUI(other);
        }
    }

    /// <summary>
    /// Closes every panel whose close level is below the given one.
    /// </summary>
    public void CloseAll(int closeLevel)
    {
        // Iterates a snapshot because CloseUI shrinks views and also closes children, and a child
        // already closed with its parent just returns false. Example: level 2 closes panels of
        // levels 0 and 1 and keeps levels 2 and above.
        foreach (var bar in views.ToArray())
        {
            if (bar.closeLevel < closeLevel)
            {
                CloseUI(bar);
            }
        }
    }
}
