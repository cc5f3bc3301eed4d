/*
 * Tests whether a point lies within a given distance of a center; the boundary counts as inside.
 */
using UnityEngine;

namespace JalveDex
{
	public class MathHelper
	{
        public static bool IsPointInRange(Vector3 point, Vector3 center, float range)
        {
            float r = Vector3.Distance(center, point);
            if (r <= range)
            {
                return true;
            }

            return false;
        }
    }
}
