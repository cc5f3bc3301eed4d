/*
 * Defines one curve segment as three points that are passed, with a parameter t, to
 * UnityCurveHelper.B_SplineCurve. GetPoint(t) uses the three stored points. GetPointByDir and
 * GetPoint(start, end, t) build the points at call time from a start plus either a direction or an
 * end, and controlPoint and controlPointY place the middle point. GetPointByDir and
 * CalculateTotalTime both write m_StartPoint and m_EndPoint, and CalculateTotalTime reads them
 * back for its result.
 */
using UnityEngine;

namespace JalveDex
{
    [System.Serializable]

    public class B_SplineCurveConfig : BaseCurveConfig
    {
        /// <summary>
        /// The scale of controlPoint depends on the caller. In GetPointByDir it is a multiple of
        /// dir added to start. In GetPoint(start, end, t) it is a fraction of the horizontal
        /// start-to-end length: with a length of 10 and a value of 0.5, the middle point lies 5
        /// along.
        /// </summary>
        public float controlPoint = 0;
        public float controlPointY = 0;
        public Vector3 point1;
        public Vector3 point2;
        public Vector3 point3;

        /// <summary>
        /// clip is exposed as curveClip, and OffsetCurveConfig compares t against it to choose this
        /// segment.
        /// </summary>
        [Range(0,1)]
        public float clip = 1;

        public override float curveClip => clip;

        public override Vector3 GetPoint(float t)
        {
            return UnityCurveHelper.B_SplineCurve(point1, point2, point3, t);
        }

        Vector3 m_StartPoint;
        Vector3 m_EndPoint;

        public override  Vector3 GetPointByDir(Vector3 start, Vector3 dir, float t) 
        {
            Vector3 newStart = start;
            m_StartPoint = newStart;
            // The horizontal (XZ) distance from start to the stored point3 sets how far along dir
            // the end lies, and point3.y then lifts it. For start (0,0,0), point3 (3,2,4) and dir
            // (1,0,0): dis is 5 and the end is (5,2,0).
            float dis = Vector3.Distance(new Vector3(newStart.x, 0, newStart.z), new Vector3(this.point3.x, 0, this.point3.z));
            Vector3 tempPoint2 = (start + dir * (controlPoint));

            Vector3 point2 = tempPoint2 + new Vector3(0, controlPointY, 0);



            Vector3 tempNewEnd = (start + dir * dis);
            Vector3 point3 = tempNewEnd + new Vector3(0, this.point3.y, 0);

            m_EndPoint = point3;

            return UnityCurveHelper.B_SplineCurve(newStart, point2, point3, t);
        }

        public override float CalculateTotalTime(Vector3 start, Vector3 dir, float velocity)
        {
            Vector3 newStart = start;
            m_StartPoint = newStart;
            float dis = Vector3.Distance(new Vector3(newStart.x, 0, newStart.z), new Vector3(point3.x, 0, point3.z));
            Vector3 tempNewEnd = (start + dir * dis);
            Vector3 newEnd = tempNewEnd + new Vector3(0, point3.y, 0);
            m_EndPoint = newEnd;

            // The result is the straight start-to-end distance divided by velocity, so a velocity
            // of 0 yields an infinite or NaN time under float division.
            return (Vector3.Distance(m_EndPoint, m_StartPoint)) / velocity;
        }

        public override Vector3 GetPoint(Vector3 start, Vector3 end, float t)
        {
            Vector3 newStart = start;
            float dis = controlPoint;
            // newS is the horizontal offset from start to end. The middle point sits controlPoint
            // of the way along it, raised by controlPointY. For start (0,0,0), end (10,5,0),
            // controlPoint 0.5 and controlPointY 3, the middle point is (5,3,0). If start and end
            // share X and Z, normalized gives zero and the middle point is start raised by
            // controlPointY.
            Vector3 newS = new Vector3(end.x - start.x, 0, end.z - start.z);
            float distance = newS.magnitude * dis;
            Vector3 tempPoint2 = newS.normalized * distance;
            Vector3 control = new Vector3(tempPoint2.x, controlPointY, tempPoint2.z);
            Vector3 point2 = newStart + control;
            Vector3 point1 = newStart;
            Vector3 tempNewEnd = end;
            Vector3 newEnd =tempNewEnd;
            Vector3 point3 = newEnd;
            return UnityCurveHelper.B_SplineCurve(point1, point2, point3, t);
        }
    }
}
