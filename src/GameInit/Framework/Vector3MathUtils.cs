using UnityEngine;

namespace GameInit.Framework
{
    /// <summary>
    /// Maths on the x/y plane of the 2D battle field.
    /// </summary>
    public static class Vector3MathUtils
    {
        public static bool IsZero(float value)
        {
            return Mathf.Abs(value) < 1e-6f;
        }

        public static float GetDistance2D(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y;
            return Mathf.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>Unit direction from <paramref name="from"/> to <paramref name="to"/>, z = 0.</summary>
        public static Vector3 GetDirection2D(Vector3 to, Vector3 from)
        {
            var dir = new Vector3(to.x - from.x, to.y - from.y, 0f);
            return dir.normalized;
        }

        /// <summary>The z rotation that turns local up from <paramref name="from"/> towards <paramref name="to"/>.</summary>
        public static Vector3 GetEulerAngles(Vector3 from, Vector3 to)
        {
            float angle = Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg - 90f;
            return new Vector3(0f, 0f, angle);
        }
    }
}
