/*
 * A ViewBase is a nested view owned by a UIBase parent. It shares the parent's panel for events
 * and closing, and keeps itself in the parent's child list by following the stage. Leaving the
 * stage deletes it from the parent; returning re-adds it through CreateChild with isFirst false.
 * StartUI is a separate panel whose start button opens the Tetris panel.
 */
using System;
using FairyGUI;

public class ViewBase : UIBase
{
    public UIBase parent;
    public bool isRemoveChilded = false;
    /// <summary>
    /// 创建子类
    /// </summary>
    public override T CreateChild<T>(T child, GComponent view, bool isFirst = true)
    {
        return base.CreateChild(child, view, isFirst);
    }

    /// <summary>
    /// 初始化UI对象
    /// </summary>
    public override void InitPanelParam(FPanelBase bar, Window w, GComponent v)
    {
        base.InitPanelParam(bar, w, v);

        // Set replaces any earlier handler, so a view bound again keeps only one handler of each
        // kind.
        view.onAddedToStage.Set(OnAddedToStage);
        view.onRemovedFromStage.Set(OnRemoveFromStage);
    }

    /// <summary>
    /// 返回父级对象FUI面板
    /// </summary>
    public override FPanelBase GetFuiPanel()
    {
        // Walks up the parents to the root UI's events, so listeners and closing act on the root
        // panel.
        if (parent != null)
        {
            return parent.GetFuiPanel();
        }
        return events;
    }

    public UIBase GetRootUI()
    {
        if (parent != null)
        {
            if (parent is ViewBase)
                return (parent as ViewBase).GetRootUI();
            return parent;
        }
        return this;
    }

    /// <summary>
    /// 创建一个UI对象
    /// </summary>
    public override void CreatePanel(string pack, string panel, Action<GObject> callback, GComponent parent = null, bool isAsync = false)
    {
        if (parent == null)
        {
            UIMgr.CreatePanel(pack, panel, callback, true, this, isAsync);
            return;
        }
        UIMgr.CreatePanel(pack, panel, o =>
        {
            AddPanelAutoSize(o, parent);
            callback(o);
        }, true, this, isAsync);
    }

    /// <summary>
    /// 加载UI包
    /// </summary>
    public override void AddPackage(string pack, Action callback)
    {
        UIMgr.AddPackage(pack, callback, this);
    }

    void OnAddedToStage()
    {
        // Only a view that DeleteChild flagged is re-added; a view still in the list is left
        // alone.
        if (isRemoveChilded)
        {
            if (parent != null && view != null)
            {
                parent.CreateChild(this, view, false);
            }
        }
    }

    void OnRemoveFromStage()
    {
        if (parent == null || isRemoveChilded) return;

        // Passes true, so removal from the stage is handled as a destroying close.
        parent.DeleteChild(this, true);
    }

    public override void Close()
    {
        // Without a parent, nothing closes.
        if (parent == null) return;
        parent.Close();
    }

    public void Hide()
    {
        view.visible = false;
    }




}

public class StartUI : UIBase
{
    public override void OnInit(bool isFrist)
    {
        if (isFrist)
        {
            GetGButton("StartBtn", () =>
            {
                UIMgr.ShowUI(conf.TUi.EID.TETRIS);
            });
        }
    }
}
