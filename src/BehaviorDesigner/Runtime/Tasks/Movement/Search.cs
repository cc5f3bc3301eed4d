/*
 * Drives an agent to a position reported through its team and then sweeps a ring of points around
 * where it arrived. OnUpdate works in stages kept in m_AiInfo.m_nSearchStage. In stage 0 it runs
 * toward the position from GetPos, refreshed through UpdateDestination, and drops to a walk when
 * close. On arrival the stage advances, OnCreateCircle builds six points, and the agent waits five
 * seconds at each stop before heading to the next point. The task fails when there is no NavMesh
 * or no target position, and succeeds once the ring is used up; OnStart and OnEnd both reset the
 * stage to 0.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;
using JalveDex;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    [TaskDescription("Search for a target by combining the wander, within hearing range, and the within seeing range tasks using the Unity NavMesh.")]
    [TaskCategory("Movement")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=10")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}SearchIcon.png")]
    public class Search : NavMeshAgentMovement
    {
        [Tooltip("The amount that the agent rotates direction")]
        public SharedFloat wanderRate = 1;
        [Tooltip("The field of view angle of the agent (in degrees)")]
        public SharedFloat fieldOfViewAngle = 90;
        [Tooltip("The distance that the agent can see")]
        public SharedFloat viewDistance = 30;
        [Tooltip("The LayerMask of the objects that we are searching for")]
        public LayerMask objectLayerMask;
        [Tooltip("Should the search end if audio was heard?")]
        public SharedBool senseAudio = false;
        [Tooltip("How far away the unit can hear")]
        public SharedFloat hearingRadius = 30;
        [Tooltip("The further away a sound source is the less likely the agent will be able to hear it. Set a threshold for the the minimum audibility level that the agent can hear")]
        public SharedFloat audibilityThreshold = 0.05f;
        [Tooltip("The offset relative to the pivot position")]
        public SharedVector3 offset;
        [Tooltip("The object that is within sight")]
        public SharedTransform objectFound;
        private List<JalveDex.TargetableObj> objectFoundList;
        public SharedFloat fieldOfViewAngle_1 = 360;
        public SharedFloat viewDistance_1 = 10;

        private JalveDex.TargetableObj pMe;
        /// <summary>
        /// Last position returned by GetPos; Vector3.zero is used throughout as "no position
        /// known".
        /// </summary>
        private Vector3 TargetPos;
        #region 随机巡逻
        Quaternion targetAngels = Quaternion.Euler(0, 90, 0);
        /// <summary>
        /// Time.time at which the current five-second wait at a stop began, or -1 while no wait is
        /// running.
        /// </summary>
        private float QuaternionTime = 0;
        /// <summary>
        /// Set when the agent is paused during the task, so that OnEnd leaves m_AiInfo.m_bSearch
        /// untouched.
        /// </summary>
        private bool isHitStop = false;
        /// <summary>
        /// 最后一个状态是否追逐
        /// </summary>
        public bool isZhuiJi = false;

        #endregion
        /// <summary>
        /// Target position that the last path was planned for; small changes from it do not trigger
        /// a new path.
        /// </summary>
        private Vector3 m_vPrePos = Vector3.zero;
        /// <summary>
        /// Time.time of the last path request, used to allow at most one new path per second.
        /// </summary>
        private float fTime = 0;

        /// <summary>
        /// True once walk speed has been applied, so speed and IK are changed only when the move
        /// state flips, not every frame.
        /// </summary>
        private bool IsAim = false;
        /// <summary>
        /// Ring of search points filled by OnCreateCircle and consumed from the front by OnUpdate.
        /// </summary>
        private List<Vector3> m_szSearckPosList = new List<Vector3>();
        public SharedEntity pTargetEntity = null;

        /// <summary>
        ///  计算出当前实体到目标实体的距离
        /// </summary>
        private float fDis = 0;
        /// <summary>
        /// Current destination, either the randomized point near the target or the current ring
        /// point; OnUpdate measures arrival against it.
        /// </summary>
        private Vector3 direction = Vector3.zero;


        /// <summary>
        /// Starts at run speed and clears aiming, the wait timer and the search stage so every run
        /// begins with the approach phase.
        /// </summary>
        public override void OnStart()
        {
            float fSpeed = m_AiInfo.m_BaseData.m_fRunSpeed;
            speed.Value = fSpeed;
            base.OnStart();

            // The cached owner and AITree are fetched again only when the cached owner has been
            // destroyed.
            if (Fun.IsDestroy(pMe))
            {
                pMe = m_AiInfo.m_pMe;
                AITree = pMe.AITree;
            }
            fieldOfViewAngle.Value = m_AiInfo.GetFovAngle();
            viewDistance.Value = m_AiInfo.GetFovRadui();
            viewDistance_1.Value = m_AiInfo.m_BaseData.m_fFOVRadui_1;

            isHitStop = false;
            AITree.AiAction.SetIK(false);
            OnSetSpeed(fSpeed);
            IsAim = false;
            fTime = 0;
            // -1 marks that no wait has started, so the first arrival frame records the start
            // time.
            QuaternionTime = -1;
            m_AiInfo.m_nSearchStage = 0;
            m_nMoveState = (int)AiData.AiMoveState.eMove_Run;
        }

        public override TaskStatus OnUpdate()
        {
            // Off the NavMesh the agent can only turn toward the known position before failing.
            if (!lockStepAgent.isOnNavMesh)
            {
                TargetPos = GetPos();
                if (TargetPos != Vector3.zero)
                    AITree.AiAction.LookAtTarget(TargetPos);
                return TaskStatus.Failure;
            }
            base.OnUpdate();
            // Marks the pause so OnEnd keeps the search flag, and keeps the task running until the
            // pause ends.
            if (lockStepAgent.IsPause)
            {
                isHitStop = true;
                return TaskStatus.Running;
            }
            // Squared distance to the current destination; in stage 0 it uses the destination from
            // the previous frame, before UpdateDestination may move it.
            fDis = Vector3.SqrMagnitude(transform.position - direction);
            if (m_AiInfo.m_nSearchStage == 0)
            {
                m_nMoveState = (int)AiData.AiMoveState.eMove_Run;
                // Fails when GetPos finds no position, for example after the locked target's last
                // position was lost.
                if (!UpdateDestination())
                {
                    return TaskStatus.Failure;
                }
                // Within the Fun.GetDisSqr(20) limit of the destination the approach slows to a
                // walk.
                if (fDis < Fun.GetDisSqr(20))
                {
                    m_nMoveState = (int)AiData.AiMoveState.eMove_Walk;
                }
            }
            else
            {
                m_nMoveState = (int)AiData.AiMoveState.eMove_Walk;
            }
            // Speed is changed only on a transition: walk speed when switching to walk, run speed
            // plus IK off when switching back.
            if (m_nMoveState == (int)AiData.AiMoveState.eMove_Walk)
            {
                if (!IsAim)
                {
                    OnSetSpeed(m_AiInfo.m_BaseData.m_fWalkSpeed);
                    IsAim = true;
                }
            }
            else
            {
                if (IsAim)
                {
                    OnSetSpeed(m_AiInfo.m_BaseData.m_fRunSpeed);
                    AITree.AiAction.SetIK(false);
                    IsAim = false;
                }
            }
            // Arrival is accepted either from the NavMesh agent's remaining path or from direct
            // squared distance under 1.
            if (lockStepAgent.remainingDistance < 1 || fDis < 1)
            {
                // The stage rises on every arrival frame, including each frame of the wait, so it
                // equals 1 exactly once and the ring is built only on the first arrival.
                m_AiInfo.m_nSearchStage++;
                if (m_AiInfo.m_nSearchStage == 1)
                {
                    m_szSearckPosList.Clear();
                    OnCreateCircle();
                }

                if (QuaternionTime == -1)
                {
                    QuaternionTime = Time.time;
                }
                // For five seconds after arriving the agent stands still; the task stays Running
                // meanwhile.
                if (Time.time - QuaternionTime < 5)
                {
                    AITree.OnEndMoveAction();
                    OnStop();
                    return TaskStatus.Running;
                }
                // After the wait at the last ring point there is nothing left to visit, so the
                // search succeeds.
                if (m_szSearckPosList.Count < 1)
                {
                    return TaskStatus.Success;
                }
                direction = m_szSearckPosList[0];
                // If the point cannot be set as a destination it stays at the front and is retried
                // next frame, with the wait already over.
                if (!OnSetTargetPos(direction))
                {
                    return TaskStatus.Running;
                }

                // Only an accepted point is removed, and the timer is cleared so the next arrival
                // starts a fresh wait.
                m_szSearckPosList.RemoveAt(0);
                QuaternionTime = -1;
            }
            AITree.OnAinMove((AiData.AiMoveState)m_nMoveState, lockStepAgent, true);
            return TaskStatus.Running;
        }
        /// <summary>
        /// Returns false only when no target position exists; otherwise true, whether or not a new
        /// path was requested.
        /// </summary>
        bool UpdateDestination()
        {
            TargetPos = GetPos();
            if (TargetPos == Vector3.zero)
                return false;
            // Re-pathing is skipped when the target is unchanged, has moved less than 1 unit
            // (squared distance under 1), or the last request was under a second ago.
            if (m_vPrePos == TargetPos)
                {
                    return true;
                }
            if (Vector3.SqrMagnitude(m_vPrePos - TargetPos) < 1)
            {
                return true;
            }
            if (Time.time - fTime < 1)
            {
                return true;
            }
            fTime = Time.time;
            m_vPrePos = TargetPos;

            // Picks a point near the target, flattened to the horizontal plane: with wanderRate 1
            // it lies within 1 unit of TargetPos.
            direction = UnityEngine.Random.insideUnitSphere * wanderRate.Value;
            direction.y = 0;
            direction = TargetPos + direction;
            if (OnSetTargetPos(direction))
                AITree.OnAinMove((AiData.AiMoveState)m_nMoveState, lockStepAgent, true);
            return true;
        }

        /// <summary>
        /// 获取目标
        /// </summary>
        /// <returns></returns>
        Vector3 GetPos()
        {
            // When isZhuiJi is set the team's last known position of the locked target is used;
            // otherwise the team's threat position.
            if (isZhuiJi)
            {
                if (pTargetEntity.Value)
                {

                    TargetPos = GamePlay.GetOwner(pMe.gameObject).m_aiManager.OnGetTeamData(m_AiInfo.m_nTeamId).GetTargetLastPos(pTargetEntity.Value.m_TargetableObjectData.m_nLockId);
                    // A zero last position means the team lost the target, so it is dropped from
                    // the team's enemies and from this task.
                    if (TargetPos == Vector3.zero)
                    {
                        GamePlay.GetOwner(pMe.gameObject).m_aiManager.OnTeamRemoveEnemy(m_AiInfo.m_nTeamId, pTargetEntity.Value, 0);
                        pTargetEntity.Value = null;
                        return Vector3.zero;
                    }
                    else
                    {
                        return TargetPos;
                    }
                }
                else return Vector3.zero;
            }
            else
            {
                TargetPos = GamePlay.GetOwner(pMe.gameObject).m_aiManager.OnGetTeamData(m_AiInfo.m_nTeamId).m_vThreatPos;
                return TargetPos;
            }
        }

        /// <summary>
        /// The search flag is cleared unless the task was interrupted by a pause; aiming, movement
        /// and the stage are reset either way.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            if (!isHitStop)
            {
                m_AiInfo.m_bSearch = false;
            }
            m_vPrePos = Vector3.zero;
            AITree.OnEndMoveAction();

            AITree.AiAction.SetIK(false);
            //关闭抬枪
            IsAim = false;
            m_AiInfo.m_nSearchStage = 0;
        }

        public override void OnReset()
        {
            base.OnReset();
            // Reset the default values
            wanderRate = 1;
            fieldOfViewAngle = 90;
            viewDistance = 30;
            senseAudio = true;
            hearingRadius = 30;
            audibilityThreshold = 0.05f;
        }

        /// <summary>
        /// Appends points to m_szSearckPosList at radius 10 around the agent, so callers clear the
        /// list first, as OnUpdate does.
        /// </summary>
        public List<Vector3> OnCreateCircle()
        {
            Vector3 temp = Vector3.zero;
            float fRadui = 0;
            int i;
            float y = 0;
            float fRare = 10;

            // Radius starts at 10 and the limit is 10, so the outer loop runs exactly once and
            // yields six points.
            fRadui = 10;
            y = transform.position.y + 1;
            int nCount = 6;
            while (fRadui <= fRare)
            {
                for (i = 0; i < nCount; i++)
                {
                    temp = Vector3.zero;
                    // Points are 60 degrees apart in local space: i = 0 gives (0, 0, 10), straight
                    // ahead; i = 1 gives about (8.66, 0, 5).
                    temp = new Vector3(fRadui * Mathf.Sin(60 * i * Mathf.Deg2Rad), 0, fRadui * Mathf.Cos(60 * i * Mathf.Deg2Rad));
                    temp = transform.TransformPoint(temp) + Vector3.up;
                    // After conversion to world space through the agent's transform, every point's
                    // height is set to one unit above the agent.
                    temp.y = y;
                    m_szSearckPosList.Add(temp);
                }
                fRadui += 10;
            }
            return m_szSearckPosList;
        }

        public override void OnDrawGizmos()
        {
        }
    }
}
