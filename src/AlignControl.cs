/*
 * Stacks UI objects vertically and closes the gaps left by hidden ones. Objects are registered in
 * order with Add. The first object's y becomes the top of the stack, and an object added with zero
 * height takes its height from its y-distance to the next added object. Whenever visibility
 * changes through ChangeAll or SetVisible, RunAlign places the visible objects from the top
 * downward, each one advancing by its stored height.
 */
using FairyGUI;
using System.Collections.Generic;
public class AlignControl
{
    public class AlignItem
    {
        public string name;
        public ViewBase view;
        public GObject go;
        public float width;
        public float height;
   
    }

    private List<AlignItem> items = new List<AlignItem>();
    private float top = 0;
   

  

    public AlignItem Add(string name,ViewBase go, float width = 0, float height = 0)
    {
        // Delegates to the GObject overload with the view's GObject, then records the view on the
        // item.
        AlignItem v = Add(name, go.GetGView(), width, height);
        v.view = go;
        return v;
    }

    public AlignItem Add(string name, GObject go, float width = 0, float height = 0)
    {
        AlignItem v = new AlignItem();
        v.name = name;
        v.go = go;
        v.width = width;
        v.height = height;
        if (items.Count > 0)
        {
            AlignItem lastItem = items[items.Count - 1];
            // Objects must still be at their designed positions when added. Example: previous item
            // at y=100 with height 0, this object at y=160, so the previous item gets height 60.
            if (lastItem.height == 0)
            {
                lastItem.height = go.y - lastItem.go.y;
            }
        }
        else
        {
            // The first object's y is fixed as the start of every later RunAlign pass.
            top = go.y;
        }
        items.Add(v);
        
        return v;
    }

    public AlignItem GetByName(string name)
    {
        for (int i = 0; i < items.Count; i++)
        {
            AlignItem v = items[i];
            // If several items share a name, the first match wins.
            if (v.name == name)
            {
                return v;
            }
        }
        return null;
    }

    public void ChangeAll(bool isVisible)
    {
        for (int i = 0; i < items.Count; i++)
        {
            AlignItem it = items[i];
            it.go.visible = isVisible;
        }
        RunAlign();
    }
    
    public void SetVisible(int index, bool isVisible)
    {
        // The index is not checked here, so an out-of-range index throws from the List indexer.
        AlignItem it = items[index];
        if (it.go.visible == isVisible) return;
        it.go.visible = isVisible;
        RunAlign();
    }

    public void SetVisible(string name, bool isVisible)
    {
        AlignItem it = GetByName(name);
        if (it == null)
        {
            // An unknown name logs an error and leaves the layout untouched.
            Loger.Error("未能发现物件:" + name);
            return;
        }
        else
        {
            if (it.go.visible == isVisible) return;
            it.go.visible = isVisible;
        }
        
        RunAlign();
    }

    public void RunAlign()
    {
        if (items.Count == 0)
            return;
        float y = top;
        for (int i = 0; i < items.Count; i++)
        {
            AlignItem it = items[i];
            // Example: top 100 and heights 60, 40, 0, with the second item hidden: the first goes
            // to 100 and the third to 160.
            if (it.go.visible == false) continue;
            it.go.y = y;
            y += it.height;
        }
    }
}
