using DG.Tweening;
using FairyGUI;

/// <summary>
/// Moves a UI object to a target position over a time; a new target replaces the running move.
/// </summary>
public class FAnimaTool
{
    GObject view;
    Tweener tween;

    public FAnimaTool(GObject view)
    {
        this.view = view;
    }

    public void SetTarget(float x, float y, float time)
    {
        if (tween != null && tween.IsActive())
        {
            tween.Kill();
        }
        float ox = view.x;
        float oy = view.y;
        tween = DOTween.To(() => 0f, v => view.SetXY(ox + (x - ox) * v, oy + (y - oy) * v), 1, time).SetTarget(view);
    }
}
