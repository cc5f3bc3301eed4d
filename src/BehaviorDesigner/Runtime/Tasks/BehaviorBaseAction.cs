/*
 * Base for action tasks, giving them the shared AIInfo and a cached AIBehaviorTreeCon, from which
 * m_aiManager finds the AIManager of the owner of its pMe object.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class BehaviorBaseAction : Action
    {
        public SharedAIInfoData AiInfo;
        protected AIInfo m_AiInfo { get { return AiInfo.Value; } }
        protected AIBehaviorTreeCon AITree;
        /// <summary>
        /// Fetches the component again when none is cached or its pMe is destroyed, so m_aiManager
        /// never resolves through a stale controller.
        /// </summary>
        protected void OnGetAiTree()
        {
            if (!AITree || Fun.IsDestroy(AITree.pMe))
            {
                AITree = GetComponent<AIBehaviorTreeCon>();
            }
        }
        protected AIManager m_aiManager
        {
            get
            {
                OnGetAiTree();
                return JalveDex.GamePlay.GetOwner(AITree.pMe.gameObject).m_aiManager;
            }
        }
    }
}
