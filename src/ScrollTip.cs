/*
 * Shows arrow objects at the edges of a ScrollPane while more content lies beyond those edges,
 * re-checking on every scroll. Clicking an arrow moves the pane by a fixed step. CheckShow is
 * public so owners can re-check after content changes.
 */
using FairyGUI;

public class ScrollTip
{
    private ScrollPane scroll;
    private GObject down, top, left, right;
    private int hStep = 20, vStep = 20;
    public ScrollTip(ScrollPane scroll, GObject down, GObject top = null, GObject left = null, GObject right = null)
    {
        this.scroll = scroll;
        this.down = down;
        this.top = top;
        this.left = left;
        this.right = right;
        scroll.onScroll.Add(CheckShow);
        if (down != null)
            this.down.onClick.Add(OnDown);
        if (top != null)
            this.top.onClick.Add(OnTop);
        if (left != null)
            this.left.onClick.Add(OnLeft);
        if (right != null)
            this.right.onClick.Add(OnRight);
        CheckShow();
    }

    public void SetStep(int hStep = 20, int vStep = 20)
    {
        this.hStep = hStep;
        this.vStep = vStep;
    }

    public void CheckShow()
    {
        if (top != null)
        {
            top.visible = scroll.percY > 0;
        }
        if (down != null)
        {
            // The size check hides the down arrow when the content fits in the view; right uses
            // the same check for width.
            down.visible = scroll.percY < 1 && scroll.contentHeight > scroll.viewHeight;
        }
        if (left != null)
        {
            left.visible = scroll.percX > 0;
        }
        if (right != null)
        {
            right.visible = scroll.percX < 1 && scroll.contentWidth > scroll.viewWidth;
        }
    }

    private void OnDown()
    {
        // Moves by vStep, 20 by default unless SetStep changes it; the pane's onScroll then
        // refreshes the arrows.
        scroll.posY += vStep;
    }

    private void OnTop()
    {
        scroll.posY -= vStep;
    }

    private void OnLeft()
    {
        scroll.posX -= hStep;
    }

    private void OnRight()
    {
        scroll.posX += hStep;
    }
}
