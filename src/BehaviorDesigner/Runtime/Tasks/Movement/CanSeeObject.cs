/*
 * Behavior-tree condition that decides whether the agent perceives a target. Its checks are
 * throttled to a randomized interval, and between checks it returns the cached result. If
 * targetObject is set, only that object is sight-tested. Otherwise OnPerception scans for visible
 * objects and puts them on the team hatred list. A target goes on the list at once in fight or
 * pressing situations. Otherwise it must stay in sight longer than the delay recorded in
 * szCanseeTargetList.
 */
using BehaviorDesigner.Runtime.Tasks.Movement;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
	[TaskDescription("Check to see if the any objects are within sight of the agent.")]
    [TaskCategory("Movement")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=11")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}CanSeeObjectIcon.png")]
    public class CanSeeObject : Conditional
    {
        /// <summary>
        /// Only gates the drawing in OnDrawGizmos.
        /// </summary>
        public bool IsShowView = true;
        [Tooltip("Should the 2D version be used?")]
        public bool usePhysics2D;
        [Tooltip("The field of view angle of the agent (in degrees)")]
        public SharedFloat fieldOfViewAngle = 90;
        [Tooltip("The distance that the agent can see ")]
        public SharedFloat viewDistance = 1000;
        [Tooltip("The object that we are searching for. If this value is null then the objectLayerMask will be used")]
        public SharedEntity targetObject;
        [Tooltip("The LayerMask of the objects that we are searching for")]
        public LayerMask objectLayerMask;
        [Tooltip("The offset relative to the pivot position")]
        public SharedVector3 offset;
        [SharedRequired]
        [Tooltip("The object that is within sight")]
        public Transform objectInSight;

        private AIBehaviorTreeCon AiTree;
        public SharedAIInfoData AIinfo;
        /// <summary>
        /// Time of the last check; together with FCheckSeeRate it throttles OnUpdate.
        /// </summary>
        private float bTime;
        private JalveDex.TargetableObj m_pMe;

        public float FCheckSeeRate = 1.0f;
        private List<JalveDex.TargetableObj> objectListInSight = new List<JalveDex.TargetableObj>();
        [Tooltip("发现目标内层视野角度")]
        public SharedFloat fieldOfViewAngle_1 = 360.0f;
        [Tooltip("发现目标内层视野半径距离")]
        public SharedFloat viewDistance_1 = 10;
        
        /// <summary>
        /// Cached result, returned unchanged by OnUpdate until the next check is due.
        /// </summary>
        private TaskStatus status = TaskStatus.Failure;

        /// <summary>
        /// Keyed by target Id; holds when each target was first seen on the delayed path and is
        /// pruned every perception pass.
        /// </summary>
        public Dictionary<int, CanSeeInfo> szCanseeTargetList = new Dictionary<int, CanSeeInfo>();
        /// <summary>
        /// Ids handled on the delayed path during the current pass, used afterwards to prune
        /// szCanseeTargetList.
        /// </summary>
        private List<int> InsIDListInSight = new List<int>();

        public AIInfo m_AiInfo
        {
            get { return AIinfo.Value; }
        }

        public override void OnStart()
        {
            if (m_AiInfo == null)
                return;

            viewDistance_1.Value = m_AiInfo.m_BaseData.m_fFOVRadui_1;
            fieldOfViewAngle_1 = m_AiInfo.m_BaseData.m_fFOVAngle_1;
            // State is rebound and reset only when the cached self object is gone, so restarting
            // the task for the same living owner keeps its timers and seen targets.
            if (Fun.IsDestroy(m_pMe))
            {
                m_pMe = m_AiInfo.m_pMe;
                AiTree = m_pMe.AITree;
                szCanseeTargetList.Clear();
                objectListInSight.Clear();
                status = TaskStatus.Failure;
                // Random.Range with ints excludes the maximum, giving 1 to 5, so the interval is
                // one of 0.33, 0.63, 0.93, 1.23 or 1.53 seconds; for example 3 gives 0.93.
                FCheckSeeRate = Random.Range(1, 6) * 0.3f + 0.03f;
                bTime = 0f;
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (m_AiInfo == null)
                return TaskStatus.Failure;
            // Agents whose config flag is zero never perceive anything.
            if (m_AiInfo.m_BaseData.m_CfgData.m_nIsZhuDong == 0)
                return TaskStatus.Failure;
            if (TrueSync.BattleCtrl.checkIfDead(m_pMe))
                return TaskStatus.Failure;
            if (Time.time < bTime + FCheckSeeRate)
                return status;

            bTime = Time.time;
            // With a fixed target, sight is tested for that object only and nothing is added to
            // the hatred list.
            if (!Fun.IsDestroy(targetObject.Value))
            {
                status = TaskStatus.Success;
                // Uses 360 degrees and 800 as the outer cone and the _1 values as the inner one; a
                // null result means not seen.
                objectInSight = MovementUtility.WithinSight(transform, AiTree.pEye, Vector3.zero, 360f, 800f, targetObject.Value.transform, fieldOfViewAngle_1.Value, viewDistance_1.Value, targetObject.Value.OnGetPlaceShoot());
                if (!objectInSight)
                    status = TaskStatus.Failure;
                return status;
            }

            status = OnPerception();
            return status;
        }

        public TaskStatus OnPerception()
        {
            status = TaskStatus.Failure;
            InsIDListInSight.Clear();
            if (IsCheckClosePerception())
                return TaskStatus.Failure;

            viewDistance.Value = m_AiInfo.GetFovRadui();
            fieldOfViewAngle.Value = m_AiInfo.GetFovAngle();
            // The reused list is passed in and replaced by the returned list.
            objectListInSight = MovementUtility.WithinSight(m_pMe, AiTree.pEye, offset.Value, fieldOfViewAngle.Value, viewDistance.Value, AIFun.m_ObstacleEqsLayer, fieldOfViewAngle_1.Value, viewDistance_1.Value, objectListInSight);

            // When nothing is visible, the tree's current target is still processed below so it
            // stays handled.
            if (objectListInSight.Count < 1)
            {
                JalveDex.TargetableObj currentTarget = AiTree.GetTargetEntity();
                if (!Fun.IsDestroy(currentTarget))
                    objectListInSight.Add(currentTarget);
            }

            int count = objectListInSight.Count;
            // Makes sure the threat flag is raised at most once per pass, and only outside the
            // Fight state.
            bool threatNotified = false;
            for (int i = 0; i < count; i++)
            {
                JalveDex.TargetableObj target = objectListInSight[i];
                if (TrueSync.BattleCtrl.checkIfDead(target))
                    continue;
                if (IsCheckClosePerception())
                    break;

                // Immediate add when already fighting, when the target distance is -1, or when the
                // agent may enter fight and the team already holds targets.
                if (m_AiInfo.m_nState == AI_State.Fight || target.m_fToAIDis == -1f
                    || (m_AiInfo.IsCanEnterFight && AiTree.m_pTeam.GetTargetList().Count > 0))
                {
                    OnAddTarTeamList(target);
                    if (!threatNotified && m_AiInfo.m_nState != AI_State.Fight)
                    {
                        AiTree.Aiinfo.m_bIsReceiveThreatMessage = true;
                        threatNotified = true;
                    }
                    status = TaskStatus.Success;
                }
                else
                {
                    int id = target.Id;
                    InsIDListInSight.Add(id);
                    // The entry is created only on first sight, so m_SeeTargetTime keeps that
                    // first time across later checks.
                    if (!szCanseeTargetList.ContainsKey(id))
                        szCanseeTargetList.Add(id, new CanSeeInfo(Time.time, target.m_fToAIDis, viewDistance.Value, target.NetObjID));

                    // Example: first seen at 10.0 with a delay of 2.0, the target is added at the
                    // first check after 12.0.
                    if (Time.time - szCanseeTargetList[id].m_SeeTargetTime > szCanseeTargetList[id].m_fAddTargetListTime)
                    {
                        OnAddTarTeamList(target);
                        if (!threatNotified && m_AiInfo.m_nState != AI_State.Fight)
                        {
                            AiTree.Aiinfo.m_bIsReceiveThreatMessage = true;
                            threatNotified = true;
                        }
                        status = TaskStatus.Success;
                        // The discovery event fires only on this delayed path, not on the
                        // immediate one.
                        JalveDex.SynEventHandler.ExecuteEvent<FightEventParamObj>(target.m_TargetableObjectData, "SKILLEFFECTEVENT_FAXIAN", new FightEventParamObj(target.m_TargetableObjectData));
                    }
                }
            }

            // Keys are copied to an array because removing entries while enumerating the
            // dictionary would throw.
            int[] seenIds = szCanseeTargetList.Keys.ToArray();
            for (int i = seenIds.Length - 1; i >= 0; i--)
            {
                int seenId = seenIds[i];
                // Targets not seen on the delayed path this pass lose their timer, so leaving
                // sight restarts the delay.
                if (InsIDListInSight.IndexOf(seenId) == -1)
                    szCanseeTargetList.Remove(seenId);
            }

            // Clearing the list lets the next WithinSight call start empty; if nothing was
            // processed, all timers are dropped.
            if (objectListInSight.Count > 0)
                objectListInSight.Clear();
            else
                szCanseeTargetList.Clear();
            return status;
        }

        private void OnAddTarTeamList(JalveDex.TargetableObj objInSig)
        {
            AiTree.AddTarTeamList(objInSig, HatredType.Perception, m_AiInfo.m_pMe, null);
            // For life type 1 the target is cast to Partner. A player-controlled partner also gets
            // this agent added to its own hatred list, so the hatred becomes mutual.
            if (objInSig.m_nLifeType == 1)
            {
                if (((JalveDex.Partner)objInSig).m_pData.bIsSelfPlayerCtrl)
                    objInSig.AITree.AddTarTeamList(m_AiInfo.m_pMe, HatredType.Perception, m_AiInfo.m_pMe, null);
            }
        }

        private bool IsCheckClosePerception()
        {
            return false;
        }

        public override void OnReset()
        {
            // Restores the editor defaults for the outer view cone and the offset.
            fieldOfViewAngle = 90;
            viewDistance = 1000;
            offset = Vector3.zero;
        }

        public override void OnDrawGizmos()
        {
            if (IsShowView)
            {
                // Draws both the outer and inner view cones from the owner and the tree's eye.
                MovementUtility.DrawLineOfSight(Owner.transform, AiTree.pEye, offset.Value, fieldOfViewAngle.Value, viewDistance.Value, usePhysics2D, fieldOfViewAngle_1.Value, viewDistance_1.Value);
            }
        }
	}
}
