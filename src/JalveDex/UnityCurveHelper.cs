/*
 * Evaluates a point on a curve defined by three control points, one axis at a time.
 */
using UnityEngine;

namespace JalveDex
{
    public class UnityCurveHelper
    {
        private static float B_SplineCurveFloat(float x1, float x2, float x3, float t)
        {
            // Computes (1-t)²·x1 + 2t(1-t)·x2 + t²·x3: t 0 gives x1, t 1 gives x3, and t 0.5 gives
            // 0.25·x1 + 0.5·x2 + 0.25·x3.
            return (Mathf.Pow(1 - t, 2) * x1 + 2 * t * (1 - t) * x2 + Mathf.Pow(t, 2) * x3);
        }

        public static Vector3 B_SplineCurve(Vector3 point1, Vector3 point2, Vector3 point3, float t)
        {
            return new Vector3(B_SplineCurveFloat(point1.x, point2.x, point3.x,t), B_SplineCurveFloat(point1.y, point2.y, point3.y,t), B_SplineCurveFloat(point1.z, point2.z, point3.z,t));
        }
    }
}
