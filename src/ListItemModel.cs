/*
 * A list item that, on every UPDATE event, shows its wrapped 3D model only while the model's
 * position projects inside the bounds of the item's parent. The listener is added in SetListener
 * and removed in OnClear.
 */
using FairyGUI;
using UnityEngine;

public class ListItemModel : ListItemBase
{

    private GoWrapper wrapper;
    public override void SetListener()
    {
        base.SetListener();
        AddEventListener(GEvent.UPDATE, onUpdate);
    }

    public void setWrapper(GoWrapper wrapper)
    {
        this.wrapper = wrapper;
    }

    protected virtual void onUpdate()
    {
        GameObject model = null;
        if (wrapper != null) model = wrapper.wrapTarget;
        if (model != null)
        {
            // The world position goes to UI coordinates through StageCamera, then into the
            // parent's local space. Example: a 400-wide parent and p.x=410 hide the model.
            Vector2 p =
                GTool.WorldToUI(model.transform.position, StageCamera.main, false);
            p = view.parent.RootToLocal(p, GRoot.inst);
            bool isX = p.x >= 0 && p.x <= this.view.parent.width;
            bool isY = p.y >= 0 && p.y <= this.view.parent.height;
            wrapper.visible = isX && isY;
        }
    }


    public override void OnClear(bool isDestory)
    {
        base.OnClear(isDestory);
        RemoveEventListener(GEvent.UPDATE, onUpdate);
    }
}
