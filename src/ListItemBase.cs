using FairyGUI;
using UnityEngine;

/// <summary>
/// 能够显示子项数量的基类
/// </summary>
public class ListItemBase : ViewBase
{
    /// <summary>
    /// Base for list items; the list index is reassigned on every render, so it follows data
    /// position, not the object.
    /// </summary>
    private int _listIndex;

    public int GetListIndex()
    {
        return _listIndex;
    }

    public void SetListIndex(int index)
    {
        _listIndex = index;
    }

    /// <summary>
    /// 判定是否有选择的物件
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public virtual bool IsSelect(GObject obj)
    {
        // Hidden items never count as the clicked object.
        return this.view.visible && this.view == obj;
    }

    /// <summary>
    /// 选择物件
    /// </summary>
    /// <param name="index"></param>
    /// <param name="isSelected"></param>
    public virtual void OnSelect(int index, bool isSelected)
    {
    }


    public virtual void Update()
    {

    }
}
