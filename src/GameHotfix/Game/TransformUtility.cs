/*
 * Thin wrappers over Unity's RectTransformUtility that fill in a camera. Scene world points use
 * the main camera, UI points use WindowManager's UI camera, and the overloads that take a camera
 * use the caller's. The screen-to-rectangle methods return false when the screen point cannot be
 * projected onto the rectangle's plane. In that case the out value should be ignored.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class TransformUtility
    {
        public static Vector2 WorldToScreenPoint(Vector3 worldPoint)
        {
            return RectTransformUtility.WorldToScreenPoint(Camera.main, worldPoint);
        }

        /// <summary>
        /// The Vector2 input is widened to a Vector3 with z set to 0 before projecting.
        /// </summary>
        public static Vector2 UGUIWorldToScreenPoint(Vector2 worldPos)
        {
            return RectTransformUtility.WorldToScreenPoint(Framework.Singleton<WindowManager>.Instance.UICamera, worldPos);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return RectTransformUtility.WorldToScreenPoint(cam, worldPoint);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, out Vector3 worldPoint)
        {
            return RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, screenPoint, Framework.Singleton<WindowManager>.Instance.UICamera, out worldPoint);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            return RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, out Vector2 localPoint)
        {
            return RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, screenPoint, Framework.Singleton<WindowManager>.Instance.UICamera, out localPoint);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            return RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out localPoint);
        }
    }
}
