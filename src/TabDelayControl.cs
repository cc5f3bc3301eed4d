/*
 * Manages tab pages whose views are created only when their tab is first selected. Each TabItem's
 * createState is 0 when not created, 1 while creation is requested and 2 when ready. SetTabIndex
 * shows the ready page for the chosen index, hides other ready pages and starts asynchronous
 * creation through parent.CreatePanel for an uncreated one. When creation completes, the panel is
 * added under a named box or the parent's view and bound to the item's TabItemBase. It is sized to
 * the box when isRelation is set, and shown only if its index is still the selected one. An
 * optional FairyGUI Controller is kept in step in both directions.
 */
using FairyGUI;
using UnityEngine;

public class TabDelayControl
{
    private UIBase parent;

    private Controller con;

    private MyDict<int, TabItem> items = new MyDict<int, TabItem>();

    /// <summary>
    /// -1 means no tab chosen yet, so the first SetTabIndex with a non-negative index always
    /// proceeds.
    /// </summary>
    private int value = -1;

    private bool isRelation = false;

    /// <summary>
    /// Passed to CreatePanel as its last argument for the first creation only, then cleared.
    /// </summary>
    private bool isFirst = true;

    public class TabItemBase: ViewBase {
        public virtual void OnTabSelected(bool isSelected)
        {
            this.view.visible = isSelected;
        }

        public bool IsSelected() {
            return this.view.visible;
        }
    }

    private class TabItem 
    {
        public int index;
        public int createState = 0;
        public string package;
        public string panel;
        public string box;
        public TabItemBase view;
    }

    public TabDelayControl(UIBase parent, Controller con = null, bool isRelation = false)
    {
        this.parent = parent;
        this.con = con;
        this.isRelation = isRelation;

        if (con != null)
            con.onChanged.Add(OnConChanged);
    }

    public void AddTab(int index, TabItemBase view, string package, string panel, string box = null)
    {
        TabItem item = new TabItem();
        item.index = index;
        item.package = package;
        item.panel = panel;
        item.box = box;
        item.view = view;
        items.Add(index, item);
    }

    void OnConChanged()
    {
        SetTabIndex(con.selectedIndex);
    }

    public void SetTabIndex(int index)
    {
        // Returning on an unchanged index also stops the loop back from con.onChanged: setting
        // con.selectedIndex below re-enters through OnConChanged with the value already stored.
        if (value == index)
            return;
        this.value = index;
        if (con != null)
            con.selectedIndex = value;

        items.Range((item) => {
            if (item.index == index)
            {//新建
                if (item.createState == 2)
                {
                    item.view.OnTabSelected(true);
                }
                else if (item.createState == 0)
                {
                    CreateItemAsync(item);
                }
            }
            else
            {//隐藏
                if (item.createState == 2)
                {
                    item.view.OnTabSelected(false);
                }
            }
        });
    }

    public int GetTabIndex()
    {
        return this.value;
    } 

    void CreateItemAsync(TabItem item)
    {
        item.createState = 1;
        parent.CreatePanel(item.package, item.panel, (GObject gcom)=>{
            // When parent is null the new object is disposed instead of attached.
            if (parent == null)
            {
                gcom.Dispose();
                return;
            }
            GComponent box = null;
            gcom.name = "TabBarItem" + item.index;
            if (item.box != null && item.box != "")
            {
                box = parent.GetGCom(item.box);
            }
            else
            {
                box = parent.GetGView();
            }
            box.AddChild(gcom);
            parent.CreateChild<ViewBase>(item.view, gcom.asCom);

            // With isRelation the page is placed at the box origin, fills it and follows its size
            // changes.
            if (isRelation)
            {
                gcom.SetXY(0, 0);
                gcom.width = box.width;
                gcom.height = box.height;
                gcom.AddRelation(box, RelationType.Size);
            }

            item.createState = 2;
            // Comparing with the current value keeps hidden a page whose tab was switched away
            // while it loaded.
            item.view.OnTabSelected(this.value == item.index);
        }, null, isFirst);
        isFirst = false;
    }

    public TabItemBase getTableControl(int index)
    {
        if (items.ContainsKey(index))
        {
            return items.Get(index).view;
        }
        return null;
    }
}
