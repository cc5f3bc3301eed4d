/*
 * Grows a Rect by delta on every side, keeping its center; (0, 0, 10, 10) by (1, 2) gives (-1, -2,
 * 12, 14).
 */
using UnityEngine;

/// Extensions to UnityEngine.Rect
public static class UnityRectExtensions
{
    public static Rect Inflated(this Rect r, Vector2 delta)
    {
        return new Rect(r.xMin - delta.x, r.yMin - delta.y,
            r.width + delta.x * 2, r.height + delta.y * 2);
    }

}
