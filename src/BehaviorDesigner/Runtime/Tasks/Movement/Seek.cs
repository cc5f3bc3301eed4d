/*
 * Moves an agent toward an attack position around TargetEntity, or toward targetPosition when the
 * entity is destroyed. OnStart picks a random path refresh interval and, after a dodge, sets the
 * first destination at once. Each OnUpdate frame recomputes the target through Target, which for
 * most targets calls GetAttackPos. GetAttackPos grounds the target position, gathers candidate
 * points from the owner's AI manager, filters and scores them, and takes the first reachable one,
 * falling back to OnFindCanAttackPoint. UpdateDestination turns the result into a NavMesh path at
 * most once per interval, and the task succeeds once the agent is close enough or movement is not
 * allowed.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;
using UnityEngine.AI;
using JalveDex;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    [TaskDescription(
        "Seek the target specified using the Unity NavMesh.")]
    [TaskCategory("Movement")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=3")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}SeekIcon.png")]
    public class Seek : NavMeshAgentMovement
    {
        /// <summary>
        /// Search radius, in units, for snapping an airborne or off-mesh target onto the NavMesh.
        /// </summary>
        const float TargetNavMeshSampleDistance = 3;
        [Tooltip("If target is null then use the target position")]
        public SharedVector3 targetPosition;
        [Tooltip("The transform that the agent is moving towards")]
        public SharedEntity TargetEntity;
        /// <summary>
        /// Target position the last path was planned for, compared in UpdateDestination to skip
        /// near-identical requests.
        /// </summary>
        Vector3 prevPosition;
        private float currentDistanceToTarget;
        private NavMeshHit Navhit;
        private Vector3 pMeTransformPosition;
        private Partner pTargtPartner;
        private RaycastHit raycastHit;

        private Vector3 _szTagetPos;
        private Vector3 TargetPos
        {
            get { return _szTagetPos; }
            set
            {
                _szTagetPos = value;
            }
        }
        /// <summary>
        /// 上次更新路径的时间
        /// </summary>
        private float fTime = 0;
        /// <summary>
        /// 雷达偏差
        /// </summary>
        private float fOffDis = 1;
        /// <summary>
        /// When set, a player-controlled partner target is chased at its real NavMesh position
        /// instead of at a scored attack position.
        /// </summary>
        public bool IsZhuiZong = false;
        private bool isFristSeekOk = false;

        /// <summary>
        /// Sets run speed, the arrival distance from m_fAimDistance and run state, and clears the
        /// vigilant flag.
        /// </summary>
        public override void OnStart()
        {
            speed.Value = m_AiInfo.m_BaseData.m_fRunSpeed;
            base.OnStart();

            // A missing or destroyed AITree is fetched again, and the cached positions are cleared
            // so GetAttackPos does not reuse data from a previous owner.
            if (!AITree || Fun.IsDestroy(AITree.pMe))
            {
                AITree = m_AiInfo.m_pMe.AITree;
                pTargetEntityOldPos = Vector3.zero;
                TargetPos = Vector3.zero;
            }
            prevPosition = Vector3.zero;
            fTime = 0;
            arriveDistance.Value = m_AiInfo.m_BaseData.m_fAimDistance;
            m_AiInfo.m_bVigilant = false;
            m_nMoveState = (int)AiData.AiMoveState.eMove_Run;

            // When movement is blocked OnStart stops here, skipping the interval roll and the IK
            // reset; OnUpdate repeats the m_nIsMove and IsCanMove checks and then returns Success.
            if (AITree.IsStopMove())
            {
                return;
            }
            if (m_AiInfo.AIData.m_nIsMove == 0)
            {
                return;
            }
            if (!m_AiInfo.IsCanMove())
            {
                return;
            }

            // Faster units refresh their path more often: run speed 6 rolls an interval of 0.2 to
            // 0.4 s, run speed 5 rolls 0.4 to 0.7 s.
            if (m_AiInfo.m_BaseData.m_fRunSpeed > 5)
            {
                fRate = UnityEngine.Random.Range(0.2f, 0.4f);
            }
            else
                fRate = UnityEngine.Random.Range(0.4f, 0.7f);
            isFristSeekOk = false;
            // After a dodge the destination is computed right away; fTime = 0 lets the throttle in
            // UpdateDestination pass on this first call.
            if (m_AiInfo.m_IsDodgeEnd)
            {
                fTime = 0;
                TargetPos = Target();
                UpdateDestination();
                m_AiInfo.m_IsDodgeEnd = false;
            }
            else
                fTime = 0;
            AITree.AiAction.SetIK(false);
        }
        /// <summary>
        /// Minimum seconds between path requests, rolled in OnStart.
        /// </summary>
        float fRate = 1f;
        public override TaskStatus OnUpdate()
        {
            // No NavMesh or no permission to move ends the task as Success, letting the tree move
            // on.
            if (!lockStepAgent.isOnNavMesh)
            {
                return TaskStatus.Success;
            }
            if (m_AiInfo.AIData.m_nIsMove == 0)
            {
                return TaskStatus.Success;
            }
            if (!m_AiInfo.IsCanMove())
            {
                return TaskStatus.Success;
            }
            if (lockStepAgent.IsPause)
            {
                return TaskStatus.Running;
            }

            base.OnUpdate();

            // When a melee attack is possible the agent only turns toward the target and stops
            // seeking.
            if (AITree.IsCanMeleeAttack)
            {
                FaceTrackingTarget();
                return TaskStatus.Success;
            }

            TargetableObj TargetableObj = AITree.pMe;
            var CloserFloorPoint = TargetableObj.GetCloserFloorPoint();
            // Standing outside the fight area also ends the seek.
            if (m_AiInfo.IsWithOutFightArea(CloserFloorPoint, true))
            {
                return TaskStatus.Success;
            }
            TargetPos = Target();
            Vector3 vOffDis = CloserFloorPoint - TargetPos;
            currentDistanceToTarget = Vector3.SqrMagnitude(vOffDis);
            // Units that may not chase give up once the target is farther than arriveDistance, and
            // flag themselves vigilant.
            if (m_AiInfo.m_BaseData.m_nIsCanZhuiJi == 0)
            {
                if (currentDistanceToTarget > Fun.GetDisSqr(arriveDistance.Value))
                {
                    m_AiInfo.m_bVigilant = true;
                    return TaskStatus.Success;
                }
            }
            // Arrival uses a fixed 0.2 unit radius from GetArriveDis, compared as squared distance
            // from the agent's floor point.
            if (currentDistanceToTarget <= Fun.GetDisSqr(GetArriveDis()))
            {
                FaceTrackingTarget();
                return TaskStatus.Success;
            }
            UpdateDestination();
            // A path with nothing left to walk also counts as arrival.
            if (lockStepAgent.remainingDistance <= 0)
            {
                FaceTrackingTarget();
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Only units with a positive chase range become vigilant when they end farther than
            // Fun.GetDisSqr(0.2) plus 15 from the last target position.
            if (m_AiInfo.m_BaseData.m_fZhuiJiRange > 0)
            {
                currentDistanceToTarget = Vector3.SqrMagnitude(transform.position - TargetPos);
                if (currentDistanceToTarget > Fun.GetDisSqr(GetArriveDis()) + 15f)
                {
                    m_AiInfo.m_bVigilant = true;
                }
            }

            if (!Fun.IsDeath(TargetEntity.Value))
            {
                m_AiInfo.m_pMe.AITree.AiAction.LookAtTarget(TargetEntity.Value.GetTSPos());
            }
        }

        /// <summary>
        /// Turns toward a living target at the agent's angular speed; a dead target is ignored.
        /// </summary>
        private void FaceTrackingTarget()
        {
            if (Fun.IsDeath(TargetEntity.Value))
            {
                return;
            }
            AITree.OnSetTowardState(true, TargetEntity.Value.GetTSPos(), angularSpeed.Value);
        }

        private float GetArriveDis()
        {
            return 0.2f;
        }
        /// <summary>
        /// Requests a path to TargetPos at most once per fRate seconds and reapplies run speed on
        /// each allowed call; returns false only when the destination is rejected.
        /// </summary>
        bool UpdateDestination()
        {
            // Do not update the destination every frame if the destination has already been set
            if (Time.time - fTime < fRate)
            {
                return true;
            }
            fTime = Time.time;
            isFristSeekOk = true;
            OnSetSpeed(m_AiInfo.m_BaseData.m_fRunSpeed);
            // A zero TargetPos means no usable position, so no path is requested.
            if (TargetPos == Vector3.zero)
                return true;
            // Target moves of under 1 unit (squared distance under 1) since the last path keep the
            // current path.
            if (Vector3.SqrMagnitude(prevPosition - TargetPos) < 1)
            {
                return true;
            }
            if (!OnSetTargetPos(TargetPos, "seek", true))
            {
                return false;
            }
            AITree.OnAinMove((AiData.AiMoveState)m_nMoveState, lockStepAgent, true);
            prevPosition = TargetPos;
            return true;
        }
        /// <summary>
        /// A zero area mask is replaced by -1, which matches every NavMesh area.
        /// </summary>
        int GetSeekAreaMask()
        {
            return lockStepAgent.areaMask > 0 ? lockStepAgent.areaMask : -1;
        }
        /// <summary>
        /// Picks where to move: a live entity yields a NavMesh or attack position, a destroyed one
        /// falls back to targetPosition.
        /// </summary>
        Vector3 Target()
        {
            //动态目标位置
            if (!Fun.IsDestroy(TargetEntity.Value))
            {
                //如果玩家是空中状态时如何获取正确的水平坐标
                if (IsZhuiZong && TargetEntity.Value.m_nLifeType == 1)
                {
                    //搜寻玩家玩的情况下始终追逐实际位置
                    if ((TargetEntity.Value as Partner).m_pData.bIsPlayerCtrl)
                    {
                        // The player's real position is snapped to the NavMesh within 3 units; if
                        // that fails, a NavMesh raycast from 2 units below the agent toward the
                        // player returns the point where it was blocked.
                        if (NavMesh.SamplePosition(TargetEntity.Value.transform.position, out Navhit,
                            TargetNavMeshSampleDistance, GetSeekAreaMask()))
                        {
                            return Navhit.position;
                        }
                        else
                        {
                            var ret = NavMesh.Raycast(transform.position - Vector3.up * 2, TargetEntity.Value.transform.position, out Navhit, -1);
                            if (ret)
                            {
                                return Navhit.position;
                            }
                        }
                    }
                }
                // All other live targets, and a player when both NavMesh queries fail, use the
                // scored attack position.
                return GetAttackPos();
            }
            else
            {
                //静态位置
                return targetPosition.Value;
                //，如果没有目标实体，看看是否有目标位置。如果是这样，使用目标位置而不是实体的位置。
            }
        }
        /// <summary>
        /// Target position seen on the previous GetAttackPos call, used to detect jitter.
        /// </summary>
        Vector3 pTargetEntityOldPos = Vector3.zero;
        /// <summary>
        /// 无法站立攻击位置时走到目标身边 。
        /// </summary>
        /// <param name="fMin"></param>
        /// <param name="fMax"></param>
        /// <param name="targetGroundPos">目标落地坐标</param>
        /// <returns></returns>
        private Vector3 OnFindCanAttackPoint(float fMin, float fMax, Vector3 targetGroundPos)
        {
            var randomPosition = AIFun.GetRandomInsideUnitCircle(fMax, fMin);

            var ret2 = TargetEntity.Value.transform.TransformVector(randomPosition);
            ret2.y = 0;
            var randomMoveTargetPos = targetGroundPos + ret2;
            if (NavMesh.SamplePosition(randomMoveTargetPos, out Navhit,
               2, lockStepAgent.areaMask))
            {
                return Navhit.position;
            }
            else if (NavMesh.SamplePosition(targetGroundPos, out Navhit,
            2, lockStepAgent.areaMask))
            {
                return Navhit.position;
            }
            else
            {
                // The error is logged once per task instance to avoid repeating it every frame.
                if (!m_fallbackAttackPosErrorLogged)
                {
                    m_fallbackAttackPosErrorLogged = true;
                    Debug.LogError(
                        $"Seek fallback attack position NavMesh sample failed. monsterId={AITree?.m_nMonseterID}, owner={transform.name}, target={TargetEntity.Value.name}, targetPos={TargetEntity.Value.transform.position}, targetGroundPos={targetGroundPos}, requestedPos={randomMoveTargetPos}, areaMask={lockStepAgent.areaMask}. Planner please check the target position and map NavMesh floor.");
                }
                return transform.position;
            }
        }
        private bool m_fallbackAttackPosErrorLogged = false;
        /// <summary>
        /// Scored candidates, cleared and rebuilt on every GetAttackPos call.
        /// </summary>
        List<EQSPos> szEqsPos = new List<EQSPos>();
        float fTargetOffSetY = 0;
        /// <summary>
        /// 获取攻击位置
        /// </summary>
        /// <returns></returns>
        public Vector3 GetAttackPos()
        {
            float fdis, fdis1;
            Vector3 v3ret;
            int i;
            Vector3 v3;

            Vector3 TargetValuePos = TargetEntity.Value.transform.position;
            if (TargetEntity.Value.m_nLifeType == 1)
            {
                pTargtPartner = (Partner)TargetEntity.Value;
                // A jumping or airborne partner is projected onto the NPC walk layer by a sphere
                // cast, then its height is taken from the NavMesh within 3 units.
                if (pTargtPartner.m_pCharacterDataMgr.characterMove.IsJump ||
                    !pTargtPartner.m_pCharacterDataMgr.characterMove.isOnGround)
                {
                    if (Fun.GetSpherecastHit(TargetEntity.Value.m_pPhysicsScene,
                        TargetValuePos, GameLayer.NpcWalkLayer, out raycastHit))
                    {
                        TargetValuePos = raycastHit.point;
                    }
                }

                if (NavMesh.SamplePosition(TargetValuePos,
                    out Navhit, TargetNavMeshSampleDistance, GetSeekAreaMask())
                    )
                {
                    TargetValuePos.y = Navhit.position.y;
                }
            }
            else
            {
                // For AI targets a positive agent base offset is subtracted so the position sits
                // on the floor.
                if (TargetEntity.Value.AITree && TargetEntity.Value.AITree.LockStepAgent)
                {
                    fTargetOffSetY = TargetEntity.Value.AITree.LockStepAgent.baseOffset;
                    if (fTargetOffSetY > 0)
                    {
                        TargetValuePos.y -= fTargetOffSetY;
                    }
                }
            }

            List<Vector3> szVector3 = GamePlay.GetOwner(TargetEntity.Value.gameObject).m_aiManager.GetAttackPos(TargetEntity.Value.m_TargetableObjectData.m_nLockId, TargetValuePos);
            float score = 0;
            EQSPos eQSPos;
            Vector3 ret = Vector3.zero;
            szEqsPos.Clear();
            v3ret = transform.position;
            fdis = Vector3.SqrMagnitude(v3ret - TargetValuePos);
            // Already within the min to max attack band, allowing 0.05 slack on squared distance,
            // the agent keeps its own position.
            if (fdis >= Fun.GetDisSqr(GetAttackMinDis()) - 0.05f && fdis <= Fun.GetDisSqr(GetAttackMaxDis()) + 0.05f)
            {
                return v3ret;
            }
            //目标颤动 则不更新新位置
            if (Vector3.SqrMagnitude(pTargetEntityOldPos - TargetValuePos) < 0.3f)
            {
                fdis = Vector3.SqrMagnitude(TargetPos - TargetValuePos);
                if (fdis >= Fun.GetDisSqr(GetAttackMinDis()) - 0.05f && fdis <= Fun.GetDisSqr(GetAttackMaxDis()) + 0.05f)
                {
                    return TargetPos;
                }
            }
            pTargetEntityOldPos = TargetValuePos;
            // With no stored positions for this lock id, the manager fills the list by reference
            // with ideal positions between the attack distances.
            if (szVector3 == null || szVector3.Count <= 0)
            {
                GamePlay.GetOwner(TargetEntity.Value.gameObject).m_aiManager.OnGetIdealTargtPosList(GetAttackMinDis(), GetAttackMaxDis(), TargetEntity.Value, TargetEntity.Value.OnGetPlaceShoot().gameObject, ref szVector3, GetAttackMaxDis());
            }
            Character pMe = m_AiInfo.m_pMe as Character;
            List<Vector3> corners = new List<Vector3>();

            var CloserFloorPoint = pMe.GetCloserFloorPoint();
            // The floor point is lowered by the agent's base offset so paths start at NavMesh
            // height.
            CloserFloorPoint.y -= lockStepAgent.baseOffset;
            // Walks the list backwards so RemoveAt does not shift entries still to be visited;
            // points outside the fight area, off the NavMesh within 2 units, or without a path
            // from the agent are dropped.
            for (i = szVector3.Count - 1; i >= 0; i--)
            {
                 v3 = szVector3[i];
                if (m_AiInfo.IsWithOutFightArea(v3, true))
                {
                    szVector3.RemoveAt(i);
                    continue;
                }
                if (!GamePlay.GetOwner(TargetEntity.Value.gameObject).m_aiManager.GetSampleNavMeshPosition(v3, 2, lockStepAgent.areaMask,
                        out ret))
                {
                    szVector3.RemoveAt(i);
                    continue;
                }

                if (!AIFun.GeNavMeshPath(CloserFloorPoint, v3,
                           out PathFinder.StraightPathFlags[] straightPathFlags, ref corners,
                           lockStepAgent))
                {
                    szVector3.RemoveAt(i);
                    continue;
                }

                // Stores both the NavMesh-sampled point used for movement and the raw point used
                // to remove it from the list later.
                eQSPos = new EQSPos(i, ret);
                eQSPos.m_BasePos = v3;
                fdis = Vector3.SqrMagnitude(szVector3[i] - TargetValuePos);
                fdis1 = Vector3.SqrMagnitude(szVector3[i] - m_AiInfo.m_pMe.transform.position);
                // Points beyond the outer limit score 1,000,000 plus 10000 minus their rounded
                // squared distance to the agent; points in the 0.5-unit band just inside it score
                // 2,000,000 plus the same term; closer points are discarded. Example: squared
                // distance 25.04 rounds to 25.0, giving 1,009,975 or 2,009,975.
                if (fdis > Fun.GetDisSqr(GetAttackMaxDis() - m_AiInfo.m_BaseData.m_fMeleeOffDis) + 0.3f)
                {
                    fdis1 = GetFloat1(fdis1);
                    score = 10000 * 100 + (10000 - fdis1);
                }
                else
                {
                    if (fdis > Fun.GetDisSqr(GetAttackMaxDis() - m_AiInfo.m_BaseData.m_fMeleeOffDis - 0.5f))
                    {
                        fdis1 = GetFloat1(fdis1);
                        score = 2 * 10000 * 100 + (10000 - fdis1);
                    }
                    else
                    {
                        szVector3.RemoveAt(i);
                        continue;
                    }
                }
                eQSPos.OnSetSocre(score);
                szEqsPos.Add(eQSPos);
            }
            if (szEqsPos.Count == 0)
            {
                return OnFindCanAttackPoint(GetAttackMinDis(), GetAttackMaxDis(), TargetValuePos);
            }
            // EqslComparerDis sets the order; the first candidate whose path check returns 0 is
            // chosen and its raw point removed from the manager's list.
            szEqsPos.Sort(new EqslComparerDis());
            int nRet = 0;
            Vector3 v31 = Vector3.zero;
            for (nRet = 0; nRet < szEqsPos.Count; nRet++)
            {
                v3 = szEqsPos[nRet].m_vPos;
                if (GamePlay.GetOwner(TargetEntity.Value.gameObject).m_aiManager.CheckNavMeshPathStatus(transform.position, v3, AITree.LockStepAgent.areaMask) != 0)
                {
                    //路线不可到达（奇怪的路段)
                    continue;
                }
                else
                {
                    if (szVector3.Contains(szEqsPos[nRet].m_BasePos))
                    {
                        szVector3.Remove(szEqsPos[nRet].m_BasePos);
                    }
                    v31 = szEqsPos[nRet].m_vPos;
                    break;
                }
            }

            // The flag is set even when the loop found no reachable candidate.
            m_AiInfo.IsFindPosInGoodAreaAttack = true;
            return v31;
        }
        /// <summary>
        /// Rounds to one decimal place with System.Math.Round's default banker's rounding, so 25.04
        /// becomes 25.0.
        /// </summary>
        public float GetFloat1(float num)
        {
            return (float)System.Math.Round(num, 1);
        }

        private float GetAttackMinDis()
        {
            return m_AiInfo.m_BaseData.m_fAttackMinDis;
        }
        private float GetAttackMaxDis()
        {
            return m_AiInfo.m_BaseData.m_fAttackMaxDis;
        }

        /// <summary>
        /// Restores the editor defaults: a 0.1 arrival distance and no target entity or position.
        /// </summary>
        public override void OnReset()
        {
            base.OnReset();
            // Reset the public variables
            arriveDistance = 0.1f;
            TargetEntity = null;
            targetPosition = Vector3.zero;
        }

    }
}
