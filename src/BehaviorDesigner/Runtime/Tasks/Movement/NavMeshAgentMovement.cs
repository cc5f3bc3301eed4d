/*
 * Base task for moving one agent through a LockStepAgentMovement component instead of a
 * NavMeshAgent. OnAwake caches that component, and OnStart loads the AI tree and its info, then
 * applies speed and angular speed. OnSetTargetPos, OnSetSpeed and OnStop make changes only when
 * the tree's moveControlMgr lets the AI write. The last accepted destination is kept so that one
 * target is not sent twice. It is cleared on start and stop, so the next request always goes
 * through.
 */
using UnityEngine;
using UnityEngine.AI;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    public abstract class NavMeshAgentMovement : BehaviorBaseAction
    {
        [Tooltip("The speed of the agent")]
        public SharedFloat speed = 10;
        [Tooltip("Angular speed of the agent")]
        public SharedFloat angularSpeed = 120;
        public SharedFloat arriveDistance = 0.1f;
        
        protected global::LockStepAgentMovement lockStepAgent;

        /// <summary>
        /// 因为多个图的AI同时提供了路径时候会在一个移动管理器里冲突。上一次的路径还没结束又提供一次路径
        /// 所以添加判定，访止连续设置相同路径。
        /// </summary>
        private Vector3 vPrePos = Vector3.zero;
		/// <summary>
		/// 移动状态
		/// </summary>
		protected int m_nMoveState = 1;

        public override void OnAwake()
        {
            lockStepAgent = this.gameObject.GetComponent<global::LockStepAgentMovement>();
        }

        public override void OnStart()
        {
			// Without the component, OnStart returns before AiInfo and the speed settings are
			// applied.
			if(null == lockStepAgent)
				return;
            OnGetAiTree();

            AiInfo = (SharedAIInfoData)AITree.Aiinfo;
			vPrePos = Vector3.zero;

            if (null != AITree && 
                !AITree.moveControlMgr.CanAIWrite())
                return;
            lockStepAgent.speed = speed.Value;
            lockStepAgent.angularSpeed = angularSpeed.Value;

        }

        public override void OnEnd()
        {
            // Movement is stopped only when the agent exists and is on the nav mesh.
            if (!lockStepAgent)
            {
                return;
            }
            else if (!lockStepAgent.isOnNavMesh)
            {
                return;
            }
            OnStop();
        }

        public override void OnReset()
        {
            speed = 10;
            angularSpeed = 120;
        }

        public void OnStop()
        {
	        // Cleared before the permission check, so the next target is resent even when the stop
	        // itself is blocked.
	        vPrePos = Vector3.zero;
            if (null != AITree && 
                !AITree.moveControlMgr.CanAIWrite())
                return;
			
            AITree.OnStop();
        }

        public void OnSetSpeed(float fSpeed)
        {
			if(null != AITree && 
                !AITree.moveControlMgr.CanAIWrite())
                return;
			
            speed.Value = fSpeed;
            lockStepAgent.speed = fSpeed;
        }

        public bool OnSetTargetPos(Vector3 vTPos, string sForm = "base", bool isAgnetPos = true)
        {
	        // Returns false when AI writing is blocked, when the GM enemy-move state is set for
	        // this game, or when the AI info reports that the unit cannot move.
	        if (null != AITree && 
                !AITree.moveControlMgr.CanAIWrite())
                return false;
			
			if (null != m_AiInfo)
			{
				if (GMModeDataMgr.GetGMState(GMStateType.EnemyMove, m_AiInfo.m_pMe.m_GamePlay.m_game))
				{
					return false;
				}
				if (!m_AiInfo.IsCanMove())
				{
					return false;
				}
			}

            // A repeat of the last accepted target counts as success without another
            // SetDestination call. For example, two graphs both asking for (5,0,3) cause only one
            // call.
            if (vPrePos == vTPos)
            {
                return true;
            }
            else if (null == lockStepAgent)
            {
                AIFun.LogError(string.Format("---------------------OnSetTargetPos AI移动异常================={0}========={1}=", m_AiInfo.AIData.m_nKey, this.transform.name));
                return false;
            }
            // Acceleration is refreshed from the AI base data before each new destination.
            lockStepAgent.acceleration = m_AiInfo.m_BaseData.m_fAcceleration;
            if(!lockStepAgent.SetDestination(vTPos,sForm,isAgnetPos))
            {
                return false;
            }
            // Stored only after SetDestination succeeds, so a failed target is tried again on the
            // next call.
            vPrePos = vTPos;
            return true;
        }

        NavMeshHit Navhit;
    }
}
