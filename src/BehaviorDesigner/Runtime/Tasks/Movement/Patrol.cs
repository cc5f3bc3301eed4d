/*
 * A behavior-tree movement task that walks an AI agent through patrol points on the navigation
 * mesh, in order or drawn at random, and pauses at each point. OnStart reloads the points from the
 * agent's base data only when the tree owner is new or destroyed. The first OnUpdate sends the
 * first destination. Each later tick waits while the agent is stopped, then advances the index and
 * calls OnSetDestination, which reads the point's config row for arrive distance, speed mode and
 * wait time. OnEnd restores the spawn rotation and ends the move action.
 */
using System.Collections.Generic;
using Cysharp.Text;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using JalveDex;
using TrueSync;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    [TaskDescription("Patrol around the specified waypoints using the Unity NavMesh.")]
    [TaskCategory("Movement")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=7")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}PatrolIcon.png")]
    public class Patrol : NavMeshAgentMovement
    {
       
        /// <summary>
        /// Filled from VectorPoint.Value by OnSetPatrolWayPointList; OnUpdate treats an empty list
        /// as nothing to do and returns Success.
        /// </summary>
        [Tooltip("The waypoints to move to")] private List<Vector3> waypoints = new List<Vector3>();

        [Tooltip("Should the agent patrol the waypoints randomly?")]
        public bool randomPatrol = false;

        public SharedVector3List VectorPoint;

        // The length of time that the agent should pause when arriving at a waypoint
        [Tooltip("The length of time that the agent should pause when arriving at a waypoint")]
        public float waypointPauseDuration = 1;

        /// <summary>
        /// -1 means no pause end time is set yet for the current destination; OnSetDestination
        /// resets it, and the first stopped tick sets it to Time.time plus the pause.
        /// </summary>
        private float waypointReachedTime;
        private int waypointIndex = 0;
        /// <summary>
        /// Index of the last destination sent; OnSetDestination skips a repeat of it, so resetting
        /// this to -99 or -1 lets an unchanged index be sent again.
        /// </summary>
        private int nOldWaypointIndex = -99;

        private Vector3 currentDestinationPosition;
        private Vector3 VCenterPos = Vector3.zero;
        private float fPatrolAreaRadius = 20;
        private float fOffsetPatrolAreaRadius = 5;
        private Vector3 vPreTargetPos = Vector3.zero;
        /// <summary>
        /// Set when the random pool empties, or when the sequential walk reaches the last point
        /// within range; a non-looping patrol then stays at that point.
        /// </summary>
        private bool IsRoundOver = false;
        /// <summary>
        /// Config row for the current point, or null outside PosList mode; entry 7 selects walk or
        /// run and entry 8 gives the arrive distance.
        /// </summary>
        private float[] CurPathData;

        /// <summary>
        /// Indices not yet visited in the current random round; refilled from the base data when
        /// empty.
        /// </summary>
        private List<int> szWayRandomList = new List<int>();
        private bool IsMove = false;
        /// <summary>
        /// False until OnUpdate has sent the first destination; OnStart clears it so each start
        /// sends one.
        /// </summary>
        private bool IsFristStart = false;

        private float FpArriveDistance;
        private float m_fArriveDis = 0;
        /// <summary>
        /// Time of the last speed refresh; OnUpdate recomputes speed at most about once per second.
        /// </summary>
        private float m_UpdateSpeedTime = 0;
        public bool IsLoop = false;
        private DRCPNPatrolPath m_CfgPatrolData;

        public override void OnStart()
        {
            // Read before base.OnStart, which fetches the tree.
            bool bNewOwner = !AITree || Fun.IsDestroy(AITree.pMe);
            // Without AI info the task stops here; speed and the rest of start-up depend on it.
            if (m_AiInfo == null)
            {
                AIFun.LogError("巡逻AiInfo = ");
                return;
            }

            speed = m_AiInfo.m_BaseData.m_fWalkSpeed;
            base.OnStart();
            if (!lockStepAgent)
            {
                AIFun.LogError(string.Format("=================Patrol========{0}=============={1}========{2}=============",
                    m_AiInfo.AIData.m_sBehaviorTree, m_AiInfo.AIData.m_nKey,transform.name));
                return;
            }

            if (!lockStepAgent.isOnNavMesh) return;
            nOldWaypointIndex = -99;
            // Points and patrol state are rebuilt only for a new or destroyed owner; a restart on
            // the same owner keeps the index, random pool and points.
            if (bNewOwner)
            {
                m_UpdateSpeedTime = 0;
                CurPathData = null;
                IsRoundOver = false;
                szWayRandomList.Clear();
                AITree = m_AiInfo.m_pMe.AITree;
                m_CfgPatrolData = m_AiInfo.m_BaseData.DRCPNPatrolData;
                OnSetPatrolWayPointList();
                waypointIndex = 0;
            }

            if (waypoints.Count < 1) return;
            // In random mode each start jumps to a freshly drawn index.
            if (randomPatrol) waypointIndex = OnRandomWayIndex();
            // This is also assigned before OnSetPatrolWayPointList, so that method reads the
            // current value.
            m_CfgPatrolData = m_AiInfo.m_BaseData.DRCPNPatrolData;
            AITree.AiAction.SetIK(false,null);
            IsFristStart = false;
        }

        /// <summary>
        /// Draws a random entry from the pool and removes it, so each index in a round is used once
        /// before a refill. Example: pool {2,5,7} and Range gives 1, so it returns 5 and leaves
        /// {2,7}. An empty pool after refill returns 0.
        /// </summary>
        private int OnRandomWayIndex()
        {
            if (szWayRandomList.Count < 1)
                szWayRandomList.AddRange(m_AiInfo.m_BaseData.m_szPatrolRandomWayData);
            if (szWayRandomList.Count < 1) return 0;
            int nIndex = UnityEngine.Random.Range(0, szWayRandomList.Count);
            nIndex = szWayRandomList[nIndex];
            szWayRandomList.Remove(nIndex);
            if (szWayRandomList.Count < 1)
            {
                IsRoundOver = true;
            }

            return nIndex;
        }

        /// <summary>
        /// Only PosList takes the configured list, plus the loop and random flags when config data
        /// exists; any other type leaves the list empty and ends with the spawn point as the sole
        /// waypoint.
        /// </summary>
        private void OnSetPatrolWayPointList()
        {
            VectorPoint.Value = new List<Vector3>();
            if (m_AiInfo.m_BaseData.m_nPatrolType == PatrolType.PosList)
            {
                VectorPoint.Value = m_AiInfo.m_BaseData.m_szPatrolList;
                if (VectorPoint.Value.Count > 0)
                {
                    IsLoop = true;
                    if (m_CfgPatrolData != null)
                    {
                        IsLoop = m_CfgPatrolData.m_nPathType == 0 ? true : false;
                        randomPatrol = m_CfgPatrolData.m_nFindPosRandom == 1 ? true : false;
                    }
                }
            }
            else if (m_AiInfo.m_BaseData.m_nPatrolType == PatrolType.Radius)
            {
                waypointIndex = -1;
            }

            // With no points, the config list is set to the spawn position, which becomes the
            // only, non-looping waypoint.
            if (VectorPoint.Value.Count < 1)
            {
                m_AiInfo.m_BaseData.m_szPatrolList.Clear();
                m_AiInfo.m_BaseData.m_szPatrolList.Add(m_AiInfo.m_BaseData.m_vBornPos);
                IsLoop = false;
                waypointIndex = 0;
                VectorPoint.Value = m_AiInfo.m_BaseData.m_szPatrolList;
            }

            waypoints = VectorPoint.Value;
        }


        /// <summary>
        /// Runs once per start from the first OnUpdate; an index of -1 is replaced by the index
        /// AIFun.GetClosestPatrolPos returns before the first destination is sent.
        /// </summary>
        private void OnSetStartTargetPos()
        {
            if (waypointIndex == -1)
            {
                waypointIndex = AIFun.GetClosestPatrolPos(transform, waypoints, arriveDistance.Value);
            }

            IsFristStart = true;
            OnSetDestination();
        }

        public override TaskStatus OnUpdate()
        {
            // A missing owner, agent or navmesh placement ends the task with Success.
            if (!AITree || Fun.IsDestroy(AITree.pMe)) return TaskStatus.Success;
            if (!lockStepAgent) return TaskStatus.Success;
            if (!lockStepAgent.isOnNavMesh) return TaskStatus.Success;
            if (!IsFristStart)
            {
                OnSetStartTargetPos();
            }

            base.OnUpdate();
            if (waypoints.Count < 1) return TaskStatus.Success;
            // While paused the task stays Running without touching the pause timer.
            if (lockStepAgent.IsPause) return TaskStatus.Running;
            FpArriveDistance = arriveDistance.Value;
            // m_fArriveDis is a squared distance; FpArriveDistance is passed through Fun.GetDisSqr
            // for comparison with it below.
            m_fArriveDis = Vector3.SqrMagnitude(transform.position - currentDestinationPosition);
            FpArriveDistance = Fun.GetDisSqr(FpArriveDistance);

            // IsStop is taken as arrival: the pause and the choice of the next point happen only
            // in this branch.
            if (lockStepAgent.IsStop)
            {
                if (CurPathData != null)
                {
                    
                    waypointPauseDuration = AIFun.GetPatrolGeneralWaitTime(CurPathData);
                    // With a single point, being in range gives a wait of 1000000 seconds so the
                    // agent stays put; otherwise it waits one second and then resends the same
                    // point.
                    if (waypoints.Count <= 1)
                    {
                        if (m_fArriveDis < FpArriveDistance)
                        {
                            waypointPauseDuration = 1000000;
                        }
                        else
                        {
                            waypointPauseDuration = 1;
                            nOldWaypointIndex = -1;
                        }
                    }
                }

                // Set once per destination, on the first stopped tick.
                if (waypointReachedTime == -1)
                {
                    waypointReachedTime = Time.time + waypointPauseDuration;
                }

              
                
               
                
                if (Time.time < waypointReachedTime)
                {
                    // IsMove makes the arrival work run once per destination: end the move action,
                    // stop, fire the event, and for a single-point config face the spawn rotation.
                    if (IsMove)
                    {
                        if (m_CfgPatrolData != null && m_CfgPatrolData.m_szPosData.Length == 1)
                        {
                            transform.rotation = m_AiInfo.m_BaseData.m_vBornQua;
                        }

                        AITree.OnEndMoveAction();
                        IsMove = false;
                        OnStop();
                            SynEventHandler.ExecuteEvent(m_AiInfo.m_pMe.m_TargetableObjectData, "husong");
                    }
                    
                    return TaskStatus.Running;
                }

                // A non-looping patrol that has finished its round stays at its last point, facing
                // the spawn rotation, and keeps returning Running.
                if (!IsLoop)
                {
                    
                    if (IsRoundOver)
                    {
                        OnStop();
                        AITree.OnEndMoveAction();
                        transform.rotation = m_AiInfo.m_BaseData.m_vBornQua;
                            SynEventHandler.ExecuteEvent(m_AiInfo.m_pMe.m_TargetableObjectData, "husong");
                        return TaskStatus.Running;
                    }
                }

                IsRoundOver = false;
                if (randomPatrol)
                {
                    int nIndex = OnRandomWayIndex();
                    // Drawing the current index again changes nothing this tick; the pause has
                    // expired, so the next tick draws again.
                    if (waypointIndex == nIndex)
                    {
                        return TaskStatus.Running;
                    }

                    waypointIndex = nIndex;
                }
                else
                {
                    // The index wraps with modulo: with 4 points, 3 becomes 0. Landing on the last
                    // index within range ends the round; otherwise clearing nOldWaypointIndex lets
                    // the destination be sent.
                    waypointIndex = (waypointIndex + 1)%waypoints.Count;
                    if (waypointIndex >= waypoints.Count - 1)
                    {
                        if (m_fArriveDis < FpArriveDistance)
                        {
                            IsRoundOver = true;
                        }
                        else
                        {
                            nOldWaypointIndex = -1;
                        }
                    }
                }

                OnSetDestination();
            }

            // Speed is refreshed from the current point's move state while moving as well as while
            // stopped.
            if (Time.time - m_UpdateSpeedTime > 1.0f)
            {
                OnSetMoveState();
                m_UpdateSpeedTime = Time.time;
            }

            return TaskStatus.Running;
        }

        /// <summary>
        /// Entry 7 of the row selects the speed: no row, or a value of 1 or less, gives walk speed;
        /// anything higher gives run speed.
        /// </summary>
        private void OnSetMoveState()
        {
            if (CurPathData == null)
            {
                m_nMoveState = 1;
            }
            else
            {
                m_nMoveState = (int) CurPathData[7];
            }

            if (m_nMoveState <= 1)
                OnSetSpeed(m_AiInfo.m_BaseData.m_fWalkSpeed);
            else
                OnSetSpeed(m_AiInfo.m_BaseData.m_fRunSpeed);
        }

        /// <summary>
        /// Sends the agent to the current point unless that index was the last one sent. It loads
        /// the point's row, clamps its arrive distance to at least 1 (0.4 becomes 1), clears the
        /// pause timer and marks the agent as moving; when already close enough it returns without
        /// sending a path.
        /// </summary>
        private void OnSetDestination()
        {
            if (waypointIndex == nOldWaypointIndex)
                return;
            nOldWaypointIndex = waypointIndex;
            CurPathData = GetPatrolData(waypointIndex);
            if (CurPathData != null)
            {
                arriveDistance.Value = CurPathData[8];
                arriveDistance.Value = arriveDistance.Value < 1 ? 1 : arriveDistance.Value;
            }
            else
                arriveDistance.Value = 1;

            waypointReachedTime = -1;

            IsMove = true;
            currentDestinationPosition = Target();
            m_fArriveDis = Vector3.SqrMagnitude(transform.position - currentDestinationPosition);
            if (m_fArriveDis < arriveDistance.Value)
            {
                return;
            }

            OnSetMoveState();
            // The move animation starts only if OnSetTargetPos accepts the target.
            if (OnSetTargetPos(currentDestinationPosition, "patrol"))
                AITree.OnAinMove(m_nMoveState, lockStepAgent);
        }

        /// <summary>
        /// Index -1 yields vPreTargetPos instead of a list entry.
        /// </summary>
        private Vector3 Target()
        {
            if (waypointIndex == -1)
            {
                return vPreTargetPos;
            }

            Vector3 targetPos = waypoints[waypointIndex];
            return targetPos;
        }

        /// <summary>
        /// Restores default field values; OnStart rebuilds the points for a new owner.
        /// </summary>
        public override void OnReset()
        {
            base.OnReset();
            arriveDistance = 0.1f;
            randomPatrol = false;
            waypointPauseDuration = 0;
            waypoints = null;
        }

        /// <summary>
        /// Returns null when the type is not PosList, no config is loaded, the config has no rows,
        /// or the index is past the last row (which is also logged).
        /// </summary>
        private float[] GetPatrolData(int nIndex)
        {
            if (m_AiInfo.m_BaseData.m_nPatrolType != PatrolType.PosList) return null;
            if (m_CfgPatrolData == null)
                return null;

            if (m_CfgPatrolData.m_szPosData.Length < 1)
                return null;
            if (m_CfgPatrolData.m_szPosData.Length <= nIndex)
            {
                AIFun.LogError("==m_nPathID=" + m_CfgPatrolData.m_nPathID + "=======" + m_CfgPatrolData.m_szPosData.Length +
                               "========transform.name===" + transform.name + "=======nIndex========" + nIndex);

                return null;
            }

            return m_CfgPatrolData.m_szPosData[nIndex];
        }

        public override void OnEnd()
        {
            base.OnEnd();

            // Resetting this makes the next start resend its first destination.
            nOldWaypointIndex = -99;
            transform.rotation = m_AiInfo.m_BaseData.m_vBornQua;
            if (AITree)
            {
                AITree.OnEndMoveAction();
              
                if (!TrueSync.BattleCtrl.checkIfDead(m_AiInfo.m_pMe))
                {
                }
            }
        }
    }
}
