// Stands in for the Unity engine's MonoBehaviour: a script whose Awake/OnEnable/Start/Update/LateUpdate/FixedUpdate/
// OnDisable/OnDestroy methods (any access level) the player loop calls, and which runs coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        internal bool m_Awoken, m_OnEnableCalled, m_Started;

        internal MethodInfo FindMessage(string message)
        {
            Type type = GetType();
            if (s_Messages.TryGetValue((type, message), out MethodInfo method)) return method;
            for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, Type.EmptyTypes, null);
            return s_Messages[(type, message)] = method;
        }

        /// <summary>
        /// Unlike Unity's SendMessage, which calls the method on every script of the game object,
        /// this calls it only on this script.
        /// </summary>
        internal void SendMessage(string message)
        {
            MethodInfo method = FindMessage(message);
            if (method == null) return;
            try
            {
                object result = method.Invoke(this, null);
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal override void OnHierarchyActive(bool active)
        {
            if (active)
            {
                if (!m_Awoken)
                {
                    m_Awoken = true;
                    PlayerLoop.s_Behaviours.Add(this);
                    SendMessage("Awake");
                    if (m_Destroyed || !m_GameObject.activeInHierarchy) return;
                }
                if (m_Enabled && !m_OnEnableCalled)
                {
                    m_OnEnableCalled = true;
                    SendMessage("OnEnable");
                }
            }
            else
            {
                PlayerLoop.StopCoroutines(this);
                if (m_OnEnableCalled)
                {
                    m_OnEnableCalled = false;
                    SendMessage("OnDisable");
                }
            }
        }

        internal override void OnEnabledChanged()
        {
            if (!m_Awoken || !m_GameObject.activeInHierarchy) return;
            if (m_Enabled && !m_OnEnableCalled)
            {
                m_OnEnableCalled = true;
                SendMessage("OnEnable");
            }
            else if (!m_Enabled && m_OnEnableCalled)
            {
                m_OnEnableCalled = false;
                SendMessage("OnDisable");
            }
        }

        internal override void OnDestroying()
        {
            PlayerLoop.StopCoroutines(this);
            if (m_OnEnableCalled)
            {
                m_OnEnableCalled = false;
                SendMessage("OnDisable");
            }
            if (m_Awoken) SendMessage("OnDestroy");
            PlayerLoop.s_Behaviours.Remove(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            PlayerLoop.s_Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }
}
