/*
 * Binds a FairyGUI GList to item views of type T and tracks one selected list index. SetData
 * installs an itemRenderer that reuses or creates a T for each rendered GObject (kept in
 * GObject.data), sets its index and data, and records it in items. It then sets numItems at once
 * or grows it over time in StartAnima. OnClickItem maps a click back to a list index, and
 * RunSelect tells every tracked item whether it is selected before calling the selection callback.
 * The state counter lets a newer SetData stop an older growth coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;


public class ListControl<T> where T : ListItemBase
{ 
    private GList list;
    private GObject zeroBar;//数量为0时显示的信息
    private UIBase parent;
    private int select;
    private Controller zeroController;
    private Action<int, T> selectCallBack;
    private ScrollTip scrollTip;
    private int state;//打断虚拟列表的新加载
    /// <summary>
    /// The constructor always overwrites this value. 0 sets numItems in one step; otherwise it is
    /// how many items are added before each 0.07-second pause.
    /// </summary>
    private int animaSize = 1;

    private List<T> items = new List<T>();

    public ListControl( UIBase parent, GList list, GObject zeroBar = null, System.Action<int, T> selectCallBack = null, bool isVirtual = false, int animaSize = 0)
    {
        this.list = list;
        this.zeroBar = zeroBar;
        this.parent = parent;
        this.animaSize = animaSize;
        this.selectCallBack = selectCallBack;
        this.list.onClickItem.Add(OnClickItem);
        if (isVirtual)
            this.list.SetVirtual();
        if (this.zeroBar != null)
            this.zeroBar.visible = false;
    }

   

    /// <summary>
    /// 设置列表数据为0时控制器
    /// </summary>
    /// <param name="zeroController"></param>
    public void SetZeroController(Controller zeroController)
    {
        this.zeroController = zeroController;
    }

    /// <summary>
    /// 设置滚动提示
    /// </summary>
    /// <param name="down"></param>
    /// <param name="top"></param>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns></returns>
    public ScrollTip SetScrollTip(GObject down, GObject top = null, GObject left = null, GObject right = null)
    {
        scrollTip = new ScrollTip(list.scrollPane, down, top, left, right);
        return scrollTip;
    }

    /// <summary>
    /// 获得滚动提示
    /// </summary>
    /// <returns></returns>
    public ScrollTip GetScrollTip()
    {
        return scrollTip;
    }

    /// <summary>
    /// 获得列表
    /// </summary>
    /// <returns></returns>
    public GList GetGList()
    {
        return list;
    }

    /// <summary>
    /// 列表被选择
    /// </summary>
    /// <param name="context"></param>
    private void OnClickItem(EventContext context)
    {

        // Stays -1 when the clicked object matches no tracked item; IsSelect also requires the
        // item's view to be visible.
        select = -1;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].IsSelect(context.data as GObject))
            {
                select = items[i].GetListIndex();
                break;
            }
        }

        // Only single-selection mode copies the index into the GList.
        if (list.selectionMode == ListSelectionMode.Single)
        {
            list.selectedIndex = select;
        }
        RunSelect();

    }

    private void RunSelect()
    {
        // Stays null when no tracked item has the selected index, for example when select is -1.
        T item = default(T);
        for (int i = 0; i < items.Count; i++)
        {
            var it = items[i];
            if (select == it.GetListIndex())
            {
                item = it;
                it.OnSelect(select, true);
            }
            else
            {
                it.OnSelect(select, false);
            }
        }

        selectCallBack?.Invoke(select, item);
    }

    /// <summary>
    /// 设置数据到列表
    /// </summary>
    /// <param name="data"></param>
    /// <param name="moveToTop"></param>
    /// <param name="maxNum">虚拟列表能看到最大数量(无法自动处理)，若设置默认不为0时，要先设置datas：numItems再setdatas控制滚动条</param>
    public void SetData<V>(List<V> data, bool moveToTop = true, int maxNum = 0)
    {
        if (list == null || list.displayObject == null || list.displayObject.gameObject == null)
        {
            return;
        }
        // Items are cleared here and re-added as the renderer runs for each shown row.
        items.Clear();
        list.itemRenderer = (index, o) =>
        {
            T v = CreateListChild(o);
            o.name = "ListItem" + index;
            v.SetListIndex(index);
            AddToItems(v);
            // Rows past the data, which occur when maxNum exceeds the count, get null. Example: 3
            // data entries and maxNum 5, so rows 3 and 4 get OnSetData(null).
            if (data != null && index < data.Count)
            {
                v.OnSetData(data[index]);
            }
            else
            {
                v.OnSetData(null);
            }
        };
        int size = data != null ? data.Count : 0;
        int realMax = maxNum > 0 ? maxNum : size;//ui实际能显示的数量
        // Any running StartAnima holding the old value stops at its next check.
        state++;
        if (animaSize == 0 || realMax == 0)
        {
            list.numItems = realMax;
        }
        else
        {
            DelayTool.ins.StartCoroutine(StartAnima(realMax, animaSize, state));//物件逐步增加 
        }
        if (zeroBar != null)
        {
            // The empty state depends on the data count, not on realMax, so a positive maxNum with
            // empty data still shows the zero bar.
            zeroBar.visible = size == 0;
            list.visible = !zeroBar.visible;
        }
        if (zeroController != null)
            zeroController.selectedIndex = size == 0 ? 1 : 0;
        if (moveToTop && list.displayObject != null )
        {
            list.scrollPane.ScrollTop(true);
        }
        scrollTip?.CheckShow();
    }

    private IEnumerator StartAnima(int size, int anima, int curr)
    {
        if (size != 0)
        {
            int rund = 0;
            var delay = new WaitForSeconds(0.07f);
            // Example: size 10 and anima 3 pause after 3, 6 and 9 items, then set 10.
            for (int i = 1; i <= size; i++)
            {
                if (curr != state || list == null || list.isDisposed)
                {
                    yield break;
                }
                // Once the list has created two or more fewer children than the count being set,
                // the full count is set in one step and growth stops.
                if (i - list.numChildren >= 2)
                {
                    //避免第一个虚拟列表和第一个加载不同步
                    list.numItems = size;
                    break;
                }
                list.numItems = i;
                if (++rund == anima)
                {
                    rund = 0;
                    yield return delay;
                }
            }
        }
        else
        {
            list.numItems = 0;
        }
    }

    /// <summary>
    /// 设置要选择的物件
    /// </summary>
    /// <param name="index"></param>
    public void SetSelectIndex(int index)
    {
        list.selectedIndex = index;
        // select is read back from the GList rather than taken from the argument.
        select = list.selectedIndex;
        RunSelect();
    }

    /// <summary>
    /// 获得选择的id
    /// </summary>
    /// <returns></returns>
    public int GetSelectIndex()
    {
        return select;
    }

    /// <summary>
    /// 得到被选择的子项
    /// </summary>
    /// <returns></returns>
    public T GetSelectItem()
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].GetListIndex() == select)
            {
                return items[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 得到某个item
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public T GetItem(int index)
    {
        // index is a position in items, which fills in render order and may differ from the list
        // index; a negative index throws.
        if (index < items.Count)
        {
            return items[index];
        }
        return null;
    }

    public void Update()
    {
        for (int i = 0; i < items.Count; i++)
        {
            // An item whose GameObject is gone is dropped, and i-- keeps the next item from being
            // skipped.
            if ((items[i]).view.displayObject.gameObject == null)
            {
                items.RemoveAt(i);
                i--;
            }
            else
            {
                items[i].Update();
            }
        }
    }

    private void AddToItems(T v)
    {
        // The reference check keeps a reused item from being added twice when its GObject is
        // rendered again.
        bool isHave = false;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] == v)
            {
                isHave = true;
                break;
            }
        }
        if (!isHave)
        {
            items.Add(v);
        }

    }

    private T CreateListChild(GObject go)
    {
        T v;
        // A reused item with a parent is re-initialised with OnInit(false); one without a parent
        // is attached again through CreateChild. A new item is created with Activator and stored
        // on go.data for reuse.
        if (go.data != null && go.data is T)
        {
            v = (T)go.data;
            if (v.parent != null)
            {
                v.OnInit(false);
                return v;
            }
            else
            {
                parent.CreateChild(v, go.asCom, false);
                return v;
            }
        }
        else
        {
            v = parent.CreateChild(Activator.CreateInstance<T>(), go.asCom) as T;
            go.data = v;
            return v;
        }
     }

    public void ScrollToSelect()
    {
        // Scrolls to the GList's selectedIndex, which differs from select when selection is not
        // single-mode.
        list.ScrollToView(list.selectedIndex);
    }
}
