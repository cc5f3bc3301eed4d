// Stands in for the BehaviorDesigner asset's BehaviorTree: the component that runs one tree (a BehaviorSource) on its
// GameObject. It starts in Start when StartWhenEnabled is set, then ticks the root task once per Update: each tick
// runs from the task it stopped at until a task answers Running or the root finishes; a finished tree starts again
// on the next tick when RestartWhenComplete is set (with the variables' first values back when ResetValuesOnRestart
// is set), else it stops.
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public partial class BehaviorTree : MonoBehaviour
    {
        public bool StartWhenEnabled = true;
        public bool PauseWhenDisabled;
        public bool RestartWhenComplete;
        public bool ResetValuesOnRestart;
        public int Group;

        BehaviorSource m_Source;
        bool m_Running, m_Paused, m_Awoken;
        Dictionary<SharedVariable, object> m_FirstValues;

        public void SetBehaviorSource(BehaviorSource behaviorSource)
        {
            DisableBehavior();
            m_Source = behaviorSource;
            m_Awoken = false;
        }

        public SharedVariable GetVariable(string name) => m_Source?.GetVariable(name);

        public void SetVariable(string name, SharedVariable item) => m_Source.SetVariable(name, item);

        public void EnableBehavior()
        {
            if (m_Source?.RootTask == null) return;
            if (m_Running)
            {
                m_Paused = false;
                return;
            }
            if (!m_Awoken)
            {
                m_Awoken = true;
                m_Source.RootTask.Bind(this);
                m_Source.RootTask.Awake();
            }
            m_FirstValues = m_Source.Variables.ToDictionary(v => v, v => v.GetValue());
            m_Running = true;
            m_Paused = false;
        }

        public void DisableBehavior(bool pause = false)
        {
            if (!m_Running) return;
            if (pause)
            {
                m_Paused = true;
                return;
            }
            m_Running = m_Paused = false;
            m_Source.RootTask.Abort();
        }

        void Start()
        {
            if (StartWhenEnabled) EnableBehavior();
        }

        void OnEnable()
        {
            if (m_Paused || (StartWhenEnabled && m_Awoken)) EnableBehavior();
        }

        void OnDisable()
        {
            DisableBehavior(PauseWhenDisabled);
        }

        void Update()
        {
            if (!m_Running || m_Paused) return;
            if (m_Source.RootTask.Execute() == TaskStatus.Running) return;
            if (!RestartWhenComplete)
            {
                m_Running = false;
                return;
            }
            if (ResetValuesOnRestart)
                foreach (var first in m_FirstValues) first.Key.SetValue(first.Value);
        }

        public void OnDestroy()
        {
            DisableBehavior();
        }
    }
}
