/*
 * Places children into a component in rows (horizontal) or columns (vertical), wrapping when the
 * next child would pass the length given to the constructor. x and y hold the next free slot. A
 * new row advances by the last child's height, and a new column by the last child's width.
 */
using FairyGUI;

/// <summary>
/// 简易横排与竖排控件布局，大小不能超出hgap
/// </summary>
public class LayoutGCom
{

    public GComponent view;
    private int hGap, vGap;
    private float width, height;
    private GComLayout type;
    private float x, y;

    public LayoutGCom(GComponent _com, GComLayout _type, int value, int _hGap = 0, int _vGap = 0)
    {
        view = _com;
        // value is the wrap limit along the flow direction; the other dimension starts at 0 and is
        // then taken from each child.
        if (_type == GComLayout.HorizontalLayout)
            width = value;
        else
        {
            height = value;
        }
            
        hGap = _hGap;
        vGap = _vGap;
        type = _type;
    }


    public void AddChild(GObject obj)
    {
        view.AddChild(obj);
        if (type == GComLayout.HorizontalLayout)
        {
            // Example: width 300, 100-wide children, hGap 10. x goes 0, 110, 220; the fourth child
            // would end at 320, which is more than 300, so it wraps to x=0.
            if (x + obj.width > width)
            {
                x = 0;
                y += height + vGap;
            }

            obj.x = x;
            obj.y = y;
            height = obj.height;
            x += obj.width + hGap;
        }
        else
        {

            if (y + obj.height > height)
            {
                y = 0;
                x += width + hGap;
            }

            obj.x = x;
            obj.y = y;
            width = obj.width;
            y += obj.height + vGap;

        }

       
        
    }
}
