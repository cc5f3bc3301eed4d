/*
 * Static front end over FPanelMgr.ins. Init configures it once, and the other methods turn TUi.EID
 * values and bare package names into the arguments FPanelMgr expects. ShowUI reads a panel's
 * settings from Config.TUi and passes them all through. Every package name goes through
 * GeneratePackage, which adds the editor or runtime path prefix.
 */
using System;
using conf;
using FairyGUI;
using UnityEngine;

public class UIMgr
{
    /// <summary>
    /// 初始化UI插件,注入依赖
    /// </summary>
    public static void Init()
    {
        FPanelMgr.ins.Init();
        FPanelMgr.ins.HideCameraFunc = null;
        // Sound requests from panels are played through SoundMgr.PlayBGM, with false as its second
        // argument.
        FPanelMgr.ins.PlaySound = (id) => SoundMgr.PlayBGM(id, false);
        GGraph fuiModal = new GGraph();
        fuiModal.displayObject.name = fuiModal.displayObject.gameObject.name = "FuiModal";
        fuiModal.SetSize(GRoot.inst.width, GRoot.inst.height);
        // Builds the full-screen modal backdrop: a rectangle the size of GRoot, with a zero-width
        // transparent border and a black fill at half alpha.
        fuiModal.DrawRect(GRoot.inst.width, GRoot.inst.height, 0, new Color(0, 0, 0, 0), new Color(0, 0, 0, 0.5f));
        FPanelMgr.ins.SetModel(fuiModal);
    }

    /// <summary>
    /// 显示一个UI
    /// </summary>
    /// <param name="isAsync">只支持异步创建的UI</param>
    public static void ShowUI(TUi.EID eid, object data = null, UIBase parent = null, bool isAsync = false)
    {
        TUi conf = Config.TUi.GetData((int)eid);
        // An unknown id logs an error and opens nothing.
        if (conf == null)
        {
            Loger.Error("打开UI失败, UI:" + eid + "不存在");
            return;
        }
        string package = GeneratePackage(conf.Package);
        FPanelBase panelBase = FPanelMgr.ins.ShowUI(conf.Id, data, null, conf.Clazz, package, conf.Panel, conf.WinType, conf.Anima, conf.Thick, conf.IsMore, conf.TopState, conf.CloseLevel, conf.HideCamera, conf.AutoClear, conf.UI_Sound);
        // The new panel is tied to the caller's panel only when both exist.
        if (panelBase != null && parent != null)
        {
            FPanelMgr.ins.SetUIParent(panelBase, parent.GetFuiPanel());
        }

        // SetAsync is applied after ShowUI has created the panel, and only when isAsync is true.
        if (isAsync)
        {
            FPanelMgr.ins.SetAsync(panelBase, isAsync);
        }
    }
    public static void AddPackage(string package, Action onLoadComplete, UIBase parent = null)
    {
        package = GeneratePackage(package);
        FPanelMgr.ins.AddPackage(package, onLoadComplete, parent == null ? null : parent.GetFuiPanel());
    }

    public static void RemovePackage(string package)
    {
        package = GeneratePackage(package);

        FPanelMgr.ins.RemovePackage(package);
    }
    public static void CreatePanel(string package, string panel, Action<GObject> callback, bool isAutoAddPack = true, UIBase parent = null, bool isAsync = false)
    {
        package = GeneratePackage(package);
        // A null parent passes a null panel to FPanelMgr.
        FPanelMgr.ins.CreateObject(package, panel, callback, isAutoAddPack, parent == null ? null : parent.GetFuiPanel(), isAsync);
    }

    /// <summary>
    /// "Tetris" becomes "Assets/Res/UI/Tetris" in the editor and "UI/Tetris" otherwise, so callers
    /// pass bare names.
    /// </summary>
    public static string GeneratePackage(string package)
    {
        if (AppConfig.ins.IsEditor)
        {
            package = "Assets/Res/UI/" + package;
        }
        else
        {
            package = "UI/" + package;
        }
        return package;
    }
    /// <summary>
    /// 当前打开了多少个界面
    /// </summary>
    public static int GetCount()
    {
        return FPanelMgr.ins.GetViewCount();
    }

    /// <summary>
    /// 根据索引获取UIID
    /// </summary>
    public static int GetIdByIndex(int index)
    {
        // Returns 0 when no panel exists at that index.
        var panel = FPanelMgr.ins.GewViewByIndex(index);
        if (panel != null)
        {
            return panel.GetId();
        }
        return 0;
    }

    /// <summary>
    /// 关闭指定UI最后打开的一个
    /// </summary>
    public static void CloseLastById(TUi.EID eid, params int[] expands)
    {
        FPanelMgr.ins.CloseLastById((int)eid, expands);
    }


    /// <summary>
    /// 根据view返回index
    /// </summary>
    public static int GetIndexByView(GComponent view)
    {
        return FPanelMgr.ins.GetIndexByView(view);
    }

    /// <summary>
    /// 根据id返回index
    /// </summary>
    public static int GetIndexById(TUi.EID eid)
    {
        return FPanelMgr.ins.GetIndexById((int)eid);
    }

    /// <summary>
    /// 获取最顶层UI id
    /// </summary>
    public static TUi.EID GetTopId()
    {
        // Returns TUi.EID.NONE when there is no top panel.
        var top = FPanelMgr.ins.GetViewByTop();
        if (top != null)
        {
            return (TUi.EID)top.GetId();
        }
        return TUi.EID.NONE;
    }

    /// <summary>
    /// 获取最顶层UIView
    /// </summary>
    public static GComponent GetTop()
    {
        var top = FPanelMgr.ins.GetViewByTop();
        if (top != null)
        {
            return top.view;
        }
        return null;
    }
    /// <summary>
    /// 获取UI的View
    /// </summary>
    public static GComponent GetUI(TUi.EID eid)
    {
        // Returns null when no panel has that id.
        var panel = FPanelMgr.ins.GetViewById((int)eid);
        if (panel != null)
        {
            return panel.view;
        }
        return null;
    }
    /// <summary>
    /// 判断当前 ui是否在面板上
    /// </summary>
    public static bool HasUI(TUi.EID eid)
    {
        return FPanelMgr.ins.HasUI((int)eid);
    }

    public static bool CloseUI(TUi.EID eid)
    {
        return FPanelMgr.ins.CloseUI((int)eid);
    }
    public static bool CloseUI(FPanelBase panel)
    {
        return FPanelMgr.ins.CloseUI(panel);
    }
    public static bool CloseUI(GComponent panel)
    {
        return FPanelMgr.ins.CloseUI(panel);
    }
    /// <summary>
    /// 关闭 UIBase对象
    /// </summary>
    public static bool CloseUI(UIBase panel)
    {
        // Resolves the panel through GetFuiPanel, so passing a ViewBase closes the panel of its
        // root UI.
        return FPanelMgr.ins.CloseUI(panel.GetFuiPanel());
    }

    public static void CloseAll(int closeLevel = 9)
    {
        // closeLevel defaults to 9 and is passed to FPanelMgr unchanged.
        FPanelMgr.ins.CloseAll(closeLevel);
    }

}
