/*
 * Sets the contract for one curve segment. curveClip bounds the segment's t range, and the
 * GetPoint variants map t to a position from stored points, from a start and end, or from a start
 * and direction.
 */
using UnityEngine;

namespace JalveDex
{
    public abstract class BaseCurveConfig
    {

        public abstract float curveClip { get; }

        public abstract Vector3 GetPoint(float t);


        public abstract Vector3 GetPoint(Vector3 start, Vector3 end, float t);

        public abstract Vector3 GetPointByDir(Vector3 start, Vector3 dir,float t);

        public abstract float CalculateTotalTime(Vector3 start, Vector3 dir, float velocity);
    }
}
