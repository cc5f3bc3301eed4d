/*
 * Base for UI panels and their nested views. It holds the panel's window, root view and
 * FPanelBase, keeps a list of ViewBase children, and passes lifecycle calls down that list.
 * CreateChild binds a child to a view and runs its OnInit, then SetListener; OnBarInit,
 * OnBarSetListener, OnBarMoveToTop and OnBarClose push the same calls to every child. Listeners
 * are registered on the FPanelBase in events, while Dispatch sends through the global EventMgr.
 * The GetG* helpers look up named children of view through FTool.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

public class UIBase
{
    /// <summary>
    /// Set only by InitPanelParam; children created by CreateChild get null.
    /// </summary>
    public Window window { get; private set; }
    public GComponent view { get; private set; }
    /// <summary>
    /// Event hub for this panel's listeners; while it is null, the add and remove listener calls do
    /// nothing.
    /// </summary>
    protected FPanelBase events;
    /// <summary>
    /// Children created through CreateChild, in creation order.
    /// </summary>
    List<ViewBase> childs = new List<ViewBase>();

    /// <summary>
    /// 初始化UI对象
    /// </summary>
    public virtual void InitPanelParam(FPanelBase bar, Window w, GComponent v)
    {
        events = bar;
        window = w;
        view = v;
    }

    /// <summary>
    /// 创建子类
    /// </summary>
    public virtual T CreateChild<T>(T child, GComponent view, bool isFirst = true) where T : ViewBase
    {
        // A null view throws, naming the calling type in the message.
        if (view == null)
        {
            throw new Exception("UIBase.CreateChild 参数 View为空 ,this=" + GetType().Name);
        }

        child.parent = this;
        // Cleared here so a child brought back after DeleteChild counts as attached again.
        child.isRemoveChilded = false;

        // A child already in the list is not bound again: it only reruns OnInit(false) and
        // SetListener.
        if (childs.IndexOf(child) != -1)
        {
            child.OnInit(false);
            child.SetListener();
            return child;
        }

        // The child keeps its existing events hub if it has one and gets a new FPanelBase
        // otherwise; it never gets a window.
        child.InitPanelParam(child.events == null ? new FPanelBase() : child.events, null, view);
        child.OnInit(isFirst);
        child.SetListener();

        childs.Add(child);
        return child;
    }

    /// <summary>
    /// 返回父级对象FUI面板
    /// </summary>
    public virtual FPanelBase GetFuiPanel()
    {
        return events;
    }

    /// <summary>
    /// 取得子类 UIBase
    /// </summary>
    public ViewBase GetChild(string name)
    {
        for (int i = 0; i < childs.Count; i++)
        {
            // Returns the first child whose view name matches, or null.
            if (childs[i].view.name.Equals(name))
            {
                return childs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 取得子类 UIBase
    /// </summary>
    public ViewBase GetChild(GObject obj)
    {
        for (int i = 0; i < childs.Count; i++)
        {
            if (childs[i].view == obj)
            {
                return childs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 创建一个UI对象
    /// </summary>
    public virtual void CreatePanel(string pack, string panel, Action<GObject> callback, GComponent parent = null, bool isAsync = false)
    {
        // Without a parent, the callback gets the object as created; with one, the object is first
        // added to the parent and sized to it.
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
    /// 添加 UI 面板,并自动匹配父层大小
    /// </summary>
    public virtual void AddPanelAutoSize(GObject obj, GComponent parent)
    {
        parent.AddChild(obj);
        // The size relation keeps the object matching the parent's size when the parent is resized
        // later.
        obj.SetSize(parent.width, parent.height);
        obj.AddRelation(parent, RelationType.Size);

    }

    /// <summary>
    /// Synchronous form: the object is created at once and returned, and is attached only when a
    /// parent is given.
    /// </summary>
    public virtual GObject CreatePanel(string pack, string panel, GComponent parent = null)
    {
        var obj = FPanelMgr.ins.CreateObject(pack, panel);
        if (parent != null)
        {
            AddPanelAutoSize(obj, parent);
        }
        return obj;
    }

    /// <summary>
    /// 加载UI包
    /// </summary>
    public virtual void AddPackage(string pack, Action callback)
    {
        UIMgr.AddPackage(pack, callback, this);
    }

    public void DeleteChild(ViewBase ui, bool isDestory)
    {
        // Does nothing when ui is not a child.
        int index = childs.IndexOf(ui);
        if (index != -1)
        {
            DeleteChild(index, isDestory);
        }
    }
    public void DeleteChild(int index, bool isDestory)
    {
        if (childs.Count > index)
        {
            var child = childs[index];
            // The flag is set before removal so that ViewBase.OnRemoveFromStage, which skips
            // flagged views, does not delete the child a second time.
            child.isRemoveChilded = true;
            childs.RemoveAt(index);
            child.RemoveAllEventListener();
            child.OnBarClose(isDestory);
        }
    }

    //-------------------------- 常用功能 start


    public GButton GetGButton(string s, EventCallback0 onClick = null, bool isShowError = true)
    {
        // Each lookup helper searches this object's view through FTool and passes isShowError on
        // unchanged.
        return FTool.GetGButton(view, s, onClick, isShowError);
    }

    public GSlider GetGSlider(string s, bool isShowError = true)
    {
        return FTool.GetGSlider(view, s, isShowError);
    }

    public GButton GetGButton(string s, EventCallback1 onClick, bool isShowError = true)
    {
        return FTool.GetGButton(view, s, onClick, isShowError);
    }

    public GTextField GetGTextField(string s, string defStr, bool isShowError = true)
    {
        return FTool.GetGTextField(view, s, defStr, isShowError);
    }

    public GTextField GetGTextField(string s, bool isShowError = true)
    {
        return FTool.GetGTextField(view, s, isShowError);
    }

    public GRichTextField GetGRichText(string s, bool isShowError = true)
    {
        return FTool.GetGRichText(view, s, isShowError);
    }

    public GTextInput GetGTextInput(string s, bool isShowError = true)
    {
        return FTool.GetGTextInput(view, s, isShowError);
    }

    public GProgressBar GetGProgress(string s, bool isShowError = true)
    {
        return FTool.GetGProgress(view, s, isShowError);
    }

    public GList GetGList(string s, bool isShowError = true)
    {
        return FTool.GetGList(view, s, isShowError);
    }

    public GLoader GetGLoader(string s, bool isShowError = true)
    {
        return FTool.GetGLoader(view, s, isShowError);
    }

    public GComponent GetGCom(string s, bool isShowError = true)
    {
        return FTool.GetGCom(view, s, isShowError);
    }

    public GImage GetGImage(string s, bool isShowError = true)
    {
        return FTool.GetGImage(view, s, isShowError);
    }

    public Transition GetGTransition(string s, bool isShowError = true)
    {
        return FTool.GetGTransition(view, s, isShowError);
    }

    public Controller GetGController(string s, EventCallback0 onChanged = null, bool isShowError = true)
    {
        return FTool.GetGController(view, s, onChanged, isShowError);
    }

    public GObject GetGObject(string s, bool isShowError = true)
    {
        return FTool.GetGObject(view, s, isShowError);
    }

    public GLabel GetGLabel(string s, bool isShowError = true)
    {
        return FTool.GetGLabel(view, s, isShowError);
    }

    public GGroup GetGGroup(string s, bool isShowError = true)
    {
        return FTool.GetGGroup(view, s, isShowError);
    }

    public GGraph GetGGraph(string s, bool isShowError = true)
    {
        return FTool.GetGGraph(view, s, isShowError);
    }

    public GComponent GetGView()
    {
        return view;
    }

    //-------------------------- 常用功能 end
    public void OnBarInit(bool isFirst)
    {
        // Children are initialised before this object's own OnInit.
        for (int i = 0, iLen = childs.Count; i < iLen; i++)
        {
            childs[i].OnBarInit(isFirst);
        }
        OnInit(isFirst);
    }

    public void OnBarMoveToTop(bool isTop)
    {
        // Unlike init, this object is notified before its children.
        OnMoveToTop(isTop);
        for (int i = 0, iLen = childs.Count; i < iLen; i++)
        {
            childs[i].OnBarMoveToTop(isTop);
        }
    }

    public void OnBarSetListener()
    {
        SetListener();
        for (int i = 0, iLen = childs.Count; i < iLen; i++)
        {
            childs[i].OnBarSetListener();
        }
    }
    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <param name="isDestory">是否彻底摧毁 ？</param>
    public void OnBarClose(bool isDestory)
    {
        // Runs from the end so that removing a child does not shift the indices still to visit;
        // OnClear runs after every child is gone.
        for (int i = childs.Count - 1; i >= 0; i--)
        {
            DeleteChild(i, isDestory);
        }
        // OnClear is the subclass hook for cleanup and receives isDestory unchanged.
        OnClear(isDestory);
    }

    public virtual void OnClear(bool isDestory)
    {
    }

    /// <summary>
    /// 初始化函数，UI加载后调用
    /// </summary>
    public virtual void OnInit(bool isFirst)
    {
    }

    /// <summary>
    /// 当界面放置到最顶层时或者切换后台，会调用这个接口
    /// </summary>
    public virtual void OnMoveToTop(bool isTop)
    {
    }
    /// <summary>
    /// 辅助OpenUI的data参数
    /// </summary>
    public virtual void OnSetData(object data)
    {
    }
    /// <summary>
    /// 设置监听方法,子类可重写
    /// </summary>
    public virtual void SetListener()
    {
    }

    /// <summary>
    /// 增加监听
    /// </summary>
    public void AddEventListener(string key, EventFunc func)
    {
        if (events == null) return;

        // Listeners added here are removed together by RemoveAllEventListener, which DeleteChild
        // calls on a detached child.
        events.AddEventListener(key, func);
    }
    /// <summary>
    /// 添加监听
    /// </summary>
    public void AddEventListener(string key, Action func)
    {
        if (events == null) return;

        events.AddEventListener(key, func);
    }

    /// <summary>
    /// 移除侦听
    /// </summary>
    public void RemoveEventListener(string key, EventFunc func)
    {
        if (events == null) return;

        events.RemoveEventListener(key, func);
    }

    /// <summary>
    /// 移除侦听
    /// </summary>
    public void RemoveEventListener(string key, Action func)
    {
        if (events == null) return;

        events.RemoveEventListener(key, func);
    }

    /// <summary>
    /// 移除侦听,包括子类
    /// </summary>
    public virtual void RemoveAllEventListenerAndChild()
    {
        // Removes only this object's listeners; children lose theirs when DeleteChild removes
        // them.
        if (events == null)
            return;

        RemoveAllEventListener();
    }

    /// <summary>
    /// 移除自己的所有事件侦听，不包括子类
    /// </summary>
    public virtual void RemoveAllEventListener()
    {
        if (events == null)
            return;

        events.RemoveAllEventListener();
    }

    /// <summary>
    /// 派送事件
    /// </summary>
    public void Dispatch(string key)
    {
        // Sends through the global EventMgr, not this object's events hub; TetrisLostUI relies on
        // this to reach the RE_START listener in TetrisUI.
        EventMgr.ins.Dispatch(key);
    }
    /// <summary>
    /// 派送事件
    /// </summary>
    public void Dispatch(string key, EventData data)
    {
        EventMgr.ins.Dispatch(key, data);
    }
    public void DispatchFloat(string key, float data)
    {
        EventMgr.ins.DispatchFloat(key, data);
    }

    public void DispatchInt(string key, int data)
    {
        EventMgr.ins.DispatchInt(key, data);
    }

    public void DispatchObj(string key, object data)
    {
        EventMgr.ins.DispatchObj(key, data);
    }
    public void DispatchStr(string key, string data)
    {
        EventMgr.ins.DispatchStr(key, data);
    }


    public virtual void Close()
    {
        // Closes the panel given by GetFuiPanel; ViewBase overrides this to defer to its parent.
        UIMgr.CloseUI(GetFuiPanel());
    }
}
