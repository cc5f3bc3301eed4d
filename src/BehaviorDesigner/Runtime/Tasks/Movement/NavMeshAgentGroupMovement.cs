/*
 * Base task for moving a group of nav mesh agents: OnStart takes each shared GameObject's
 * NavMeshAgent, enables it and applies the shared speed and angular speed, and OnEnd disables the
 * agents again. Subclasses work with the filled navMeshAgents array.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine.AI;
namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    public abstract class NavMeshAgentGroupMovement : Action
	{
		[Tooltip("All of the agents")]
		public SharedGameObject[] agents = null;
		[Tooltip("The speed of the agents")]
		public SharedFloat speed = 10;
		[Tooltip("Angular speed of the agents")]
		public SharedFloat angularSpeed = 120;

		protected NavMeshAgent[] navMeshAgents;

		public override void OnStart()
		{
			navMeshAgents = new NavMeshAgent[agents.Length];
			for (int i = 0; i < agents.Length; ++i) {
				// Each agent GameObject is expected to carry a NavMeshAgent, since the component
				// is used straight away.
				navMeshAgents[i] = agents[i].Value.GetComponent<NavMeshAgent>();
                navMeshAgents[i].enabled = true;
                navMeshAgents[i].speed = speed.Value;
				navMeshAgents[i].angularSpeed = angularSpeed.Value;
			}
		}

		public override void OnEnd()
		{
			for (int i = 0; i < navMeshAgents.Length; ++i) {
				if (navMeshAgents[i] != null) {
					navMeshAgents[i].enabled = false;
				}
			}
		}

		public override void OnReset()
		{
			speed = 10;
			angularSpeed = 120;
			// OnStart reads agents.Length, so agents must be assigned again after a reset before
			// the task starts.
			agents = null;
		}
	}
}
