/*
 * Homes from a start Transform toward a target Transform, both read at their current positions on
 * every call. Each GetPoint call steps from start toward target at the current speed, then raises
 * the speed by speedRate times the frame time. The returned point is not written to either
 * Transform.
 */
using UnityEngine;

namespace JalveDex
{
    public class TargetTraceHelper : IMoveHelper
    {
        private Transform m_StartPoint;
        private Transform m_EndPoint;
        private float m_Speed;
        private float m_SpeedRate;

        public TargetTraceHelper(Transform startPoint, Transform endPoint, float speed, float speedRate)
        {
            m_StartPoint = startPoint;
            m_EndPoint = endPoint;
            m_Speed = speed;
            m_SpeedRate = speedRate;
        }

        public EMoveStatus GetPoint(float deltaTime, out Vector3 point)
        {
            // If the two positions coincide, normalized gives zero, the step stays in place, and
            // the distance test below finishes the move.
            Vector3 normalPos = (m_EndPoint.position- m_StartPoint.position).normalized;
            Vector3 curMovePos=normalPos * m_Speed;

            Vector3 newPos=m_StartPoint.position + deltaTime * curMovePos;


            // Speed grows only after the step, so the change applies from the next call. With
            // speed 10, rate 5 and a delta of 0.1, the step is 1 unit and the speed becomes 10.5.
            m_Speed += deltaTime * m_SpeedRate;

            bool bFinish = false;
            float fsqDisToTarget = Vector3.SqrMagnitude(m_EndPoint.position - m_StartPoint.position);
            float fsqTarDistance=Vector3.SqrMagnitude(m_EndPoint.position - newPos);
            float fsqTarDistance2 = Vector3.SqrMagnitude(m_StartPoint.position- newPos);
            // Snaps to the target and finishes in any of three cases: the step ends farther from
            // the target than start was, the step is longer than the start-to-target distance, or
            // it ends within 0.05 of the target.
            if (fsqDisToTarget <fsqTarDistance
                || fsqDisToTarget < fsqTarDistance2
                ||   fsqTarDistance<0.05f*0.05f)
            {
                newPos = m_EndPoint.position;
                bFinish = true;
            }

            point = newPos;
            return  bFinish ? EMoveStatus.FINISH : EMoveStatus.ING;

        }
    }
}
