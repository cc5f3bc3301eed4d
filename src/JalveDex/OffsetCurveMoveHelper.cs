/*
 * Drives a move along an OffsetCurveConfig between a fixed start and end. Each GetPoint call adds
 * the frame time, divides the elapsed time by the total time to get a 0..1 progress, asks the
 * config for the point, and reports FINISH once the config signals the end.
 */
using UnityEngine;

namespace JalveDex
{
    public class OffsetCurveMoveHelper : IMoveHelper
    {
        private OffsetCurveConfig m_pConfig;


        private Vector3 m_StartPoint;
        private Vector3 m_EndPoint;
        private float m_fTotalTime;
        private float m_fKeepTime;

        public OffsetCurveMoveHelper(Vector3 start, Vector3 end, OffsetCurveConfig curve)
        {
            m_pConfig = curve;
            m_StartPoint = start;
            m_EndPoint = end;
            var dis= Vector3.Distance(m_EndPoint, m_StartPoint);
            // Total time is the straight distance divided by the config's m_Velocity. For example,
            // 20 units at 10 takes 2 seconds.
            m_fTotalTime = dis/ m_pConfig.m_Velocity;
        }

        public OffsetCurveMoveHelper(Vector3 start, Vector3 end, float totalTime, OffsetCurveConfig curve)
        {
            m_pConfig = curve;
            m_StartPoint = start;
            m_EndPoint = end;
            m_fTotalTime = totalTime;
        }

        public EMoveStatus GetPoint(float deltaTime, out Vector3 point)
        {
            m_fKeepTime += deltaTime;
            var t = m_fKeepTime / m_fTotalTime;
            // Clamping holds t at 1 after an overshoot, so the config takes its end path and
            // returns true.
            t = Mathf.Clamp01(t);

            return  m_pConfig.GetOffsetCurvePoint(m_StartPoint, m_EndPoint, out point,t) ? EMoveStatus.FINISH : EMoveStatus.ING;
        }
    }
}
