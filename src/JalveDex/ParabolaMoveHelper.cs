/*
 * Moves a point along a ballistic arc that starts at a given point and passes through a waypoint
 * measured relative to it. The constructor solves the vertical speed, sideways speed and flight
 * time once. Each GetPoint call then advances the clock and evaluates the position in closed form,
 * finishing when the arc returns to the start height.
 */
using UnityEngine;

namespace JalveDex
{
    public class ParabolaMoveHelper : IMoveHelper
    {
        private Vector3 m_StartPoint;
        private Vector3 m_WayPoint;
        private float m_HorizontalSpeed;
        private float m_Gravity;
        private float m_SpeedZ;
        private float m_TotalFlyTime;

        // 当前飞行状态
        private float m_CurrentFlyTime = 0f;   // 当前飞行时间
        private float m_VerticalSpeed = 0;

        public ParabolaMoveHelper(Vector3 startPoint, Vector3 wayPoint, float horizontalSpeed, float gravity)
        {
            m_StartPoint = startPoint;
            m_WayPoint = wayPoint;
            m_HorizontalSpeed = horizontalSpeed;
            m_Gravity = gravity;

            // The waypoint is reached when x has covered waypoint.x at the horizontal speed, and
            // the vertical speed is set so that y equals waypoint.y at that moment. For waypoint
            // (50,10,0), speed 20 and gravity 9.8: the time is 2.5 s and the vertical speed is (10
            // + 30.625) / 2.5 = 16.25.
            float waypointTime = m_WayPoint.x / m_HorizontalSpeed;
            m_VerticalSpeed = (m_WayPoint.y + 0.5f * m_Gravity * waypointTime * waypointTime) / waypointTime;

    
            // The flight ends when y returns to 0, at 2 × 16.25 / 9.8 ≈ 3.32 s in the example.
            // waypoint.x, horizontal speed and gravity must be non-zero.
            m_TotalFlyTime = (2f * m_VerticalSpeed) / gravity;

            // Sets the sideways speed so that z reaches waypoint.z at the same time as x and y.
            m_SpeedZ = m_WayPoint.z / waypointTime;
            m_CurrentFlyTime= 0f;
        }

        public EMoveStatus GetPoint(float deltaTime, out Vector3 point)
        {
            m_CurrentFlyTime += deltaTime;

            // x, y and z below use this 0..1 fraction scaled back to seconds, so they follow the
            // timed parabola.
            float flightProgress = m_CurrentFlyTime / m_TotalFlyTime;
            flightProgress = Mathf.Clamp01(flightProgress); 
            float t = flightProgress * m_TotalFlyTime;

            // x方向进度计算
            float x = m_HorizontalSpeed * t;

            float y = m_VerticalSpeed * t - 0.5f * m_Gravity * t * t;

            float z = m_SpeedZ * t;
            point = m_StartPoint + new Vector3(x, y, z);
            // Because t is clamped to the total time, the final point lands back at the start
            // height.
            return flightProgress >= 1f ? EMoveStatus.FINISH : EMoveStatus.ING;
        }
    }
}
