/*
 * Moves the attached object along a smooth path through waypoints given as Vector4 values: x, y
 * and z for position, and w for roll in degrees. InitWay stores the points, sums their
 * straight-line distances and builds two control points per waypoint through SplineHelpers.
 * FixedUpdate does nothing until InitWay has run. After that, every physics step it samples
 * position and orientation at pathPos, a fractional waypoint index, and advances pathPos by speed.
 * When pathPos reaches MaxPos, it invokes flyEndCall and stays stopped. GetBoundingIndices and
 * StandardizePos turn pathPos into a segment and an in-segment parameter for all three evaluators.
 */
using UnityEngine;

public struct Waypoint
{
    [Tooltip("Position in path-local space")]
    public Vector3 position;

    public float roll;

    /// <summary>
    /// Packs the whole waypoint into one vector so it can be handed to the SplineHelpers routines;
    /// FromVector4 unpacks it in the same x, y, z, roll order.
    /// </summary>
    internal Vector4 AsVector4 => new Vector4(position.x, position.y, position.z, roll);

    internal static Waypoint FromVector4(Vector4 v)
    {
        return new Waypoint { position = new Vector3(v[0], v[1], v[2]), roll = v[3] };
    }
}

//飞行中使用路点的类
public class AutoFlyWayPoint : MonoBehaviour
{
    Waypoint[] m_Waypoints;
    /// <summary>
    /// m_ControlPoints1[i] and m_ControlPoints2[i] are the inner control points of the segment that
    /// starts at waypoint i; the evaluators read both their position and their roll.
    /// </summary>
    Waypoint[] m_ControlPoints1;
    Waypoint[] m_ControlPoints2;
    bool Looped;     //定义了一个布尔变量 Looped，表示路径是否应该循环
    bool loadOk;        //定义了一个布尔变量 loadOk，表示路径是否加载成功

    /// <summary>
    /// Sum of straight distances between consecutive waypoints, so it ignores the curve's bends
    /// and, when looped, the last-to-first segment.
    /// </summary>
    float m_PathLength;     //定义了一个浮点数变量 m_PathLength，表示路径的长度
    
    //计算的MinPos属性获取路径中最小的位置。它返回0f，表示最小位置
    float MinPos {
        get 
        {
            return 0f;
        }
    }

   //计算的MaxPos属性获取路径中最大的位置。它首先获取m_Waypoints数组的长度，然后根据Looped的值返回不同的值
    float MaxPos {
        get 
        {
            // With n waypoints the path spans n-1 segments, plus the closing last-to-first segment
            // when looped: 4 points give 3, or 4 when looped. Fewer than two points give 0, which
            // StandardizePos treats as a single-point path.
            int wayNum = m_Waypoints.Length-1;
            if (wayNum < 1) return 0;
            return Looped ? wayNum + 1: (float)wayNum;
        }
    }

    public void InitWay(Vector4[] szPoints, bool loop)
    {
        // Looped must be set before UpdateControlPoints runs, because it chooses the looped or
        // open solver from it.
        this.Looped = loop;

        int count = szPoints.Length;
        m_PathLength = 0;
        m_Waypoints = new Waypoint[count];
        for (int i = 0; i < count; i++)
        {
            m_Waypoints[i] = Waypoint.FromVector4(szPoints[i]);
            if (i > 0)
            {
                m_PathLength += Vector3.Distance(m_Waypoints[i].position, m_Waypoints[i-1].position);
            }
        }
        //执行该方法后就可以用了   
        UpdateControlPoints();
        // Set last, so FixedUpdate stays idle until the waypoints and control points exist.
        loadOk = true;
    }    
  
    //飞行结束
    public delegate void FlyEnd();// 定义一个委托类型
    public FlyEnd flyEndCall =null;

    /// <summary>
    /// Added to pathPos each fixed step, so it counts segments per step, not distance: 0.003 takes
    /// about 333 steps per segment whatever that segment's length.
    /// </summary>
    public float speed = 0.003f;
    public float pathPos = 0;//节点  归0表示从第一个节点开始飞行 大于等于最大值则结束飞行
    public bool UseLerp=false;
    bool moveEnd =false;
    void FixedUpdate()
    {
        if(!loadOk)return;

        if(moveEnd)return;

        if(UseLerp)
        {
             // The lerp factor is fixedDeltaTime, so each step closes only that fraction of the
             // gap (2% with a 0.02 s step) and the object trails the path point.
             transform.position = Vector3.Lerp(transform.position, EvaluatePosition(pathPos), Time.fixedDeltaTime * 1);
             // The end check runs after the move so the final position is applied. A looped path
             // ends here too, since MaxPos is finite either way. Rotation is not updated on that
             // last step.
             if(pathPos >= MaxPos)
             {
                 //end
                 moveEnd=true;
                 flyEndCall?.Invoke();
                 return;
             }
        }
        else
        {
            transform.position = EvaluatePosition(pathPos); 
            if(pathPos >= MaxPos)
            {
                //end
                moveEnd=true;
                flyEndCall?.Invoke();
                return;
            }         
        }     

        transform.rotation = EvaluateOrientation(pathPos);      
        pathPos+=speed;
    }   
   

    void UpdateControlPoints()
    {
        int numPoints = m_Waypoints == null ? 0 : m_Waypoints.Length;
        // Recomputes only when the control arrays are missing or their length differs from the
        // waypoint count. A path with fewer than two points gets none, which the evaluators never
        // need in that case.
        if (numPoints > 1
          && (m_ControlPoints1 == null || m_ControlPoints1.Length != numPoints
          || m_ControlPoints2 == null || m_ControlPoints2.Length != numPoints))
        {
            var pts = new Vector4[numPoints];
            var cpts1 = new Vector4[numPoints];
            var cpts2 = new Vector4[numPoints];
            // Get data in form that's easy to work with
            for (int i = 0; i < numPoints; ++i)
                pts[i] = m_Waypoints[i].AsVector4;
            // Get it!
            if (Looped)
                SplineHelpers.ComputeSmoothControlPointsLooped(ref pts, ref cpts1, ref cpts2);
            else
                SplineHelpers.ComputeSmoothControlPoints(ref pts, ref cpts1, ref cpts2);
            // Turn into Waypoints for convenience
            m_ControlPoints1 = new Waypoint[numPoints];
            m_ControlPoints2 = new Waypoint[numPoints];
            for (int i = 0; i < numPoints; ++i)
            {
                m_ControlPoints1[i] = Waypoint.FromVector4(cpts1[i]);
                m_ControlPoints2[i] = Waypoint.FromVector4(cpts2[i]);
            }
        }
    }

   //可以算pos在哪个路点范围内
    float GetBoundingIndices(float pos, out int indexA, out int indexB)
    {
        //整理pos
        pos = StandardizePos(pos);
        int count = m_Waypoints.Length;
        if (count < 2)
        {
            indexA = indexB = 0;
        }
        else
        {
            indexA = Mathf.FloorToInt(pos);
            // If the floor lands past the last index, pos is shifted back by a full loop and the
            // first segment is used.
            if (indexA >= count)
            {
                pos -= MaxPos;
                indexA = 0;
            }
            indexB = indexA + 1;
            // Example with 4 points on an open path: pos 3 gives indices 3 and 4, so both step
            // back to segment 2→3 and pos - indexA becomes 1, the segment's end. On a looped path,
            // pos 3.5 gives segment 3→0 with parameter 0.5.
            if (indexB == count)
            {
                if (Looped)
                    indexB = 0;
                else
                {
                    indexB--;
                    indexA--;
                }
            }
        }
        // Returns the standardized pos; callers subtract indexA to get the parameter within the
        // segment.
        return pos;
    }

    float StandardizePos(float pos)
    {
        float minPos = MinPos;
        float maxPos = MaxPos;
        // A maxPos of 0 means fewer than two waypoints, so every position collapses to 0.
        if (maxPos == 0f)
            return 0f;
        else if (Looped)
        {
            // C# % keeps the sign, so negatives are wrapped up: with maxPos 4, pos -1 becomes 3.
            // Values within 0.0001 of maxPos snap to 0, the same point on a closed loop. Open
            // paths are instead clamped to [0, maxPos].
            pos %= maxPos;
            if (pos < 0)
                pos += maxPos;
            return (pos > maxPos - 0.0001f) ? 0f : pos;
        }
        else
            return Mathf.Clamp(pos, minPos, maxPos);
    }
    
    //位置
    Vector3 EvaluatePosition(float pos)
    {
        Vector3 pathPos = Vector3.zero;
        if (m_Waypoints.Length > 0)
        {
            //计算两个路点
            int indexA, indexB;
            pos = GetBoundingIndices(pos, out indexA, out indexB);
            // An empty path returns Vector3.zero. A single point, or any case where both indices
            // match, returns that waypoint without reading the control points.
            if (indexA == indexB)
                pathPos = m_Waypoints[indexA].position;
            else
                pathPos = SplineHelpers.Bezier3(
                    pos - indexA,
                    m_Waypoints[indexA].position,
                    m_ControlPoints1[indexA].position,
                    m_ControlPoints2[indexA].position,
                    m_Waypoints[indexB].position);
        }
        return pathPos;
    }

  
    Vector3 EvaluateTangent(float pos)
    {
        // Falls back to the object's current forward when there is no segment to take a tangent
        // from.
        Vector3 path = transform.rotation * Vector3.forward;
        if (m_Waypoints.Length > 1)
        {
            // Returns at once unless the control arrays no longer match the waypoint count.
            UpdateControlPoints();
            int indexA, indexB;
            pos = GetBoundingIndices(pos, out indexA, out indexB);
            if (!Looped && indexA == m_Waypoints.Length - 1)
                --indexA;
            path = SplineHelpers.BezierTangent3(
                pos - indexA,
                m_Waypoints[indexA].position,
                m_ControlPoints1[indexA].position,
                m_ControlPoints2[indexA].position,
                m_Waypoints[indexB].position);
        }

        return path;
    }

    Quaternion EvaluateOrientation(float pos)
    {
        Quaternion path = transform.rotation;
        if (m_Waypoints.Length > 0)
        {
            float roll=0;
            int indexA, indexB;
            pos =  GetBoundingIndices(pos, out indexA, out indexB);
            if (indexA == indexB)
                roll = m_Waypoints[indexA].roll;
            else {
                // Roll uses the same segment and parameter as position, taken from the roll
                // channel of the waypoints and control points.
                roll = SplineHelpers.Bezier1(
                pos - indexA,
                m_Waypoints[indexA].roll,
                m_ControlPoints1[indexA].roll,
                m_ControlPoints2[indexA].roll,
                m_Waypoints[indexB].roll);
            }

            Vector3 tangent = EvaluateTangent(pos);
            // A near-zero tangent keeps the current rotation instead of giving LookRotation a zero
            // direction.
            if (!tangent.AlmostZero())
            {
                Vector3 up = Quaternion.identity * Vector3.up;
                Quaternion nor = Quaternion.LookRotation(tangent, up);
                // Faces along the tangent with world up, then rolls by roll degrees about that new
                // forward axis, because the roll quaternion is applied on the right, in local
                // space.
                path = nor * Quaternion.AngleAxis(roll, Vector3.forward);
            }
        }
        return path;
    }

}
