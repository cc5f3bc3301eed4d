// Stand-in for UnityEngine.RectTransformUtility: screen/rect conversions for a flat screen-space UI,
// where world positions are screen pixels.
namespace UnityEngine
{
    public static partial class RectTransformUtility
    {
        /// <summary>Whether the screen point lies in the rect as placed in the world (scale and rotation about z ignored).</summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            if (rect == null) return false;
            Rect r = rect.rect;
            Vector3 p = rect.position;
            Vector3 s = rect.lossyScale;
            float xMin = p.x + r.x * s.x, yMin = p.y + r.y * s.y;
            return screenPoint.x >= xMin && screenPoint.x <= xMin + r.width * s.x && screenPoint.y >= yMin && screenPoint.y <= yMin + r.height * s.y;
        }
    }
}
