// Stands in for the BehaviorDesigner asset's Task: the base of every node of a tree. The BehaviorTree that owns it
// calls OnAwake once, then OnStart when the task begins, OnUpdate on each tick until it answers other than Running,
// and OnEnd when it finishes or is aborted.
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract partial class Task
    {
        public BehaviorTree Owner { get; private set; }
        public GameObject gameObject { get; private set; }
        public Transform transform { get; private set; }

        internal bool m_Running;
        internal TaskStatus m_Status = TaskStatus.Inactive;

        public virtual void OnAwake() { }

        public virtual void OnStart() { }

        public virtual TaskStatus OnUpdate() => TaskStatus.Success;

        public virtual void OnEnd() { }

        /// <summary>Called by the editor to set the inspector's defaults again; the runtime never calls it.</summary>
        public virtual void OnReset() { }

        /// <summary>Called by the editor's scene view only.</summary>
        public virtual void OnDrawGizmos() { }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void Bind(BehaviorTree owner)
        {
            Owner = owner;
            gameObject = owner.gameObject;
            transform = owner.transform;
        }

        internal virtual void Awake() => OnAwake();

        /// <summary>One tick: starts the task if it isn't running, updates it, and ends it when it is done.</summary>
        internal TaskStatus Execute()
        {
            if (!m_Running)
            {
                m_Running = true;
                OnStart();
            }
            m_Status = OnUpdate();
            if (m_Status != TaskStatus.Running)
            {
                m_Running = false;
                OnEnd();
            }
            return m_Status;
        }

        /// <summary>Stops a running task (and its running children) without a result.</summary>
        internal virtual void Abort()
        {
            if (!m_Running) return;
            m_Running = false;
            OnEnd();
        }
    }
}
