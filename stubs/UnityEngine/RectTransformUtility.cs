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
    

        /// <summary>A world point on the screen; without a camera (an overlay canvas) world is screen.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            Vector3 p = cam != null ? cam.WorldToScreenPoint(worldPoint) : worldPoint;
            return new Vector2(p.x, p.y);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0)) : new Vector3(screenPoint.x, screenPoint.y, 0);
            if (rect != null) worldPoint.z = rect.position.z;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world);
            Vector3 local = rect != null ? rect.InverseTransformPoint(world) : world;
            localPoint = new Vector2(local.x, local.y);
            return true;
        }
    }
}
