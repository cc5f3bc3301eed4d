/*
 * Builds a collapsible multi-level tree of FairyGUI buttons inside a container. The constructor
 * records the resource URL of each child of the box as the template for one depth, then empties
 * the box. Node data lives in nodeDatas keyed by id, with id 0 as a root that has no button.
 * AddData and RemoveData edit that data, and ShowTree creates the first level. Clicking or Select
 * expands a node's child list on demand, collapses the previously selected branch, realigns
 * visible rows and scrolls to the node. Each node's children sit in their own GComponent placed
 * right after the node's button, and AlignList stacks visible rows and passes heights up to the
 * root.
 */
using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;
using System;

public class TreeControl : ViewBase
{
    /// <summary>
    /// Index d holds the template for children of a node at depth d, that is for nodes at depth
    /// d+1.
    /// </summary>
    private List<string> levelNodeRes;
    public delegate void TreeLevelNodeRender(GObject obj, ItemData data);
    /// <summary>
    /// Indexed the same way as levelNodeRes: entry d renders nodes whose parent is at depth d.
    /// </summary>
    private List<TreeLevelNodeRender> levelNodeRender;
    protected Dictionary<int, ItemData> nodeDatas;
    private GComponent boxCom;
    private Action<object> OnSelectedCallBack;

    public class ItemData 
    {
        public int id;
        public string name;
        public object data;
        public GButton view;
        public GComponent childrenview;
        public ItemData parent;
        public List<ItemData> childrendata = new List<ItemData>();

        public ItemData GetChildById(int id)
        {
            for (int i = 0; i < childrendata.Count; i++)
            {
                ItemData data = childrendata[i];
                if (data.id == id)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts ancestors: the root gives 0 and its children 1.
        /// </summary>
        public int GetLevel()
        {
            ItemData data = parent;
            int level = 0;
            while (data != null)
            {
                data = data.parent;
                level++;
            }
            return level;
        }

        /// <summary>
        /// Returns the path from the root down to this node, root first and this node last.
        /// </summary>
        public List<ItemData> GetParentList()
        {
            List<ItemData> list = new List<ItemData>();
            list.Add(this);
            for (ItemData item = this.parent; item != null; item = item.parent)
            {
                list.Add(item);
            }
            list.Reverse();
            return list;
        }

        /// <summary>
        /// Compares by id and starts from curnode's parent, so a node is not counted as its own
        /// child.
        /// </summary>
        public static bool IsChild(ItemData curnode, ItemData parent)
        {
            for (ItemData node = curnode.parent; node != null; node = node.parent)
            {
                if (node.id == parent.id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starting at pickup, hides each node's child list and moves upward until it reaches an
        /// ancestor of curnode, so the branch shared with the new selection stays open. Example:
        /// with C under B under A selected and D under A clicked, the lists of C and B are hidden,
        /// B and A are realigned, and A, an ancestor of D, stays open.
        /// </summary>
        public static void PickUpNode(ItemData curnode, ItemData pickup)
        {
            for (var item = pickup; item != null;)
            {
                if (IsChild(curnode, item)) { return; }
                if (item.childrenview != null)
                {
                    item.childrenview.visible = false;
                }
                item = item.parent;
                // Past the root there is nothing left to realign.
                if (item != null)
                {
                    item.AlignList();
                }
            }
        }

        /// <summary>
        /// Stacks visible children top to bottom with no gaps, sets the list's height to their sum,
        /// then repeats for each ancestor. Example: rows of 30, hidden and 40 give y 0 and 30 and a
        /// height of 70. childrenview must already exist.
        /// </summary>
        public void AlignList()
        {
            float height = 0;
            for (int i = 0; i < this.childrenview.numChildren; i++)
            {
                GObject view = this.childrenview.GetChildAt(i);
                if (view.visible)
                {
                    view.y = height;
                    height += view.height;
                }
            }

            this.childrenview.height = height;
            if (parent != null)
            {
                parent.AlignList();
            }
        }
    }

    public TreeControl(UIBase parent, GComponent box, List<TreeLevelNodeRender> levelrender, Action<object> OnSelected)
    {
        this.boxCom = box;
        this.OnSelectedCallBack = OnSelected;        
        this.levelNodeRes = new List<string>();
        // The existing children serve only as per-depth templates and are removed just below.
        for (int i = 0; i < box.numChildren; i++)
        {
            GObject node = box.GetChildAt(i);            
            levelNodeRes.Add(node.resourceURL);
        }
        this.levelNodeRender = levelrender;

        GTool.FuiClearChild(box);
        nodeDatas = new Dictionary<int, ItemData>();
        // The root has id 0, no parent and no button; every top-level node uses 0 as its parent
        // id.
        nodeDatas.Add(0, new ItemData());
    }

    public void AddData(int id, int parent, string name, object data = null)
    {
        // An existing id keeps its parent; only name and data change, and a node that already has
        // a button is rendered again with the renderer for its own depth.
        if (nodeDatas.ContainsKey(id))
        {
            ItemData adata = nodeDatas[id];
            adata.data = data;
            adata.name = name;
            if (adata.view != null)
            {
                int lv = adata.GetLevel();
                levelNodeRender[lv - 1](adata.view, adata);
            }
        }
        else
        {
            ItemData itdata = new ItemData();
            itdata.id = id;
            itdata.name = name;
            itdata.data = data;
            nodeDatas[id] = itdata;
            // The parent id must already be present or the dictionary throws KeyNotFoundException,
            // so parents are added before children; the new node gets no button until its parent
            // is expanded.
            itdata.parent = nodeDatas[parent];
            itdata.parent.childrendata.Add(itdata);
        }
    }

    /// <summary>
    /// Disposes the node's child list, drops it and all its descendants from nodeDatas, detaches
    /// its button from the parent's list and realigns the parent.
    /// </summary>
    public void RemoveData(int id)
    {
        ItemData itdata;
        if (nodeDatas.TryGetValue(id, out itdata))
        {
            if (itdata.childrenview != null)
            {
                itdata.childrenview.Dispose();
            }
            if (itdata.childrendata != null)
            {
                // Descendants of the removed node are also dropped from nodeDatas.
                RemoveChildIds(itdata);
                itdata.childrendata.Clear();
            }
            if (itdata.parent != null)
            {
                itdata.parent.childrendata.Remove(itdata);
                if (itdata.parent.childrenview != null)
                {
                    itdata.parent.childrenview.RemoveChild(itdata.view);
                }
            }
            nodeDatas.Remove(id);
            if (itdata.parent != null)
            {
                itdata.parent.AlignList();
            }
        }
    }

    private void RemoveChildIds(ItemData itdata)
    {
        for (int i = 0; i < itdata.childrendata.Count; i++)
        {
            ItemData child = itdata.childrendata[i];
            RemoveChildIds(child);
            nodeDatas.Remove(child.id);
        }
    }

    virtual protected ItemData FindData(object data)
    {
        foreach (var item in nodeDatas)
        {
            ItemData itdata = item.Value;
            if (itdata.data == data)
            {
                return itdata;
            }
        }
        return null;
    }

    public bool RemoveData(object data)
    {
        ItemData itdata = FindData(data);
        if (itdata != null)
        {
            RemoveData(itdata.id);
        }
        // True when a match was removed.
        return itdata != null;
    }

    /// <summary>
    /// Removing the root disposes the root's child list, and with it every displayed row, before
    /// the map is reset to a fresh root.
    /// </summary>
    public void clearTree()
    {
        RemoveData(0);
        nodeDatas.Clear();
        nodeDatas.Add(0, new ItemData());
    }

    public void ShowTree()
    {
        // Creates the root's list in the box and buttons for depth 1 only; deeper levels are built
        // when first expanded.
        CreateTreeItem(0);
        nodeDatas[0].AlignList();
    }

    protected ItemData selectedItem;

    /// <summary>
    /// Walks from the root to the target and calls SelectItem on each node whose list is not open,
    /// expanding collapsed ancestors; the target itself is selected only if its own list is not
    /// already open.
    /// </summary>
    public void Select(int id)
    {
        var itdata = nodeDatas[id];
        var itlist = itdata.GetParentList();
        for (int i = 0; i < itlist.Count; i++)
        {
            var data = itlist[i];
            if (data.childrenview == null || !data.childrenview.visible)
            {
                SelectItem(data);
            }
        }
    }

    private void CreateTreeItem(int id)
    {
        ItemData itdata = nodeDatas[id];
        // The list goes right after the node's button in the same parent, or directly into the box
        // when the node has no button in a list, as for the root.
        if (itdata.childrenview == null)
        {
            itdata.childrenview = new GComponent();
            GButton objview = itdata.view;
            if (objview == null ||  objview.parent == null)
            {
                boxCom.AddChild(itdata.childrenview);
                itdata.childrenview.width = boxCom.width;
            }else{
                int idx = objview.parent.GetChildIndex(objview);
                objview.parent.AddChildAt(itdata.childrenview, idx + 1); //在按钮的后面
                itdata.childrenview.width = objview.parent.width;
            }
        }
        // Children use the template for the parent's depth; buttons already made are kept, so
        // calling again after AddData creates only the new children.
        int level = itdata.GetLevel();
        string resUrl = levelNodeRes[level];
        for (int i = 0; i < itdata.childrendata.Count; i++)
        {
            ItemData chdata = itdata.childrendata[i];
            if (chdata.view == null)
            {
                GObject obj = UIPackage.CreateObjectFromURL(resUrl);
                obj.data = chdata;
                chdata.view = obj.asButton;
                chdata.view.name = chdata.name;
                levelNodeRender[level](obj, chdata);

                itdata.childrenview.AddChild(obj);
                obj.onClick.Add(OnClick);
                // Centres the button horizontally in the list.
                obj.x = (itdata.childrenview.width - obj.width) / 2;
            }
        }
    }

    private void OnClick(EventContext context)
    {
        var obj = context.sender as GComponent;
        SelectItem(obj.data as ItemData);
    }

    private void SelectItem(ItemData data)
    {
        // A node with children toggles its list, creating it the first time; a new list starts
        // visible, so the first click opens it.
        if (data.childrendata.Count != 0)
        {
            if (data.childrenview == null)
            {
                //创建子项
                CreateTreeItem(data.id);
            }
            else
            {
                if (data.childrenview.visible)
                {
                    data.childrenview.visible = false;
                }
                else
                {
                    data.childrenview.visible = true;
                }
            }
            data.view.selected = data.childrenview.visible;
            data.AlignList();
        }
        //处理收取
        if (selectedItem != null && selectedItem.id != data.id)
        {
            // The previous button is deselected before its branch is collapsed; clicking the same
            // node again skips this.
            selectedItem.view.selected = false;
            //收起前一个选择的节点
            ItemData.PickUpNode(data, selectedItem);
        }
        //设置选中
        selectedItem = data;
        selectedItem.view.selected = true;

        AniMoveScroll(data);

        // The callback fires only for nodes that carry data.
        if (data.data != null && OnSelectedCallBack != null)
        {
            OnSelectedCallBack(data.data);
        }
    }

    /// <summary>
    /// 动画移动滚动
    /// </summary>
    private void AniMoveScroll(ItemData obj)
    {
        // Scrolls only when the node's list is open.
        if (obj.childrenview == null || !obj.childrenview.visible)
        {
            return;
        }
        // Example: a button shown 120 px below the box top while posY is 300 gives a target of
        // 420, scrolling the button to the top over 0.3 s.
        var pos = obj.view.TransformPoint(new UnityEngine.Vector2(0, 0), boxCom);
        var scrollY = boxCom.scrollPane.posY;
        var toY = pos.y + scrollY;
        DOVirtual.Float(0, 1, 0.3f, (float v) =>
        {
            boxCom.scrollPane.posY = UnityEngine.Mathf.Lerp(scrollY, toY, v);
        });
    }
}
