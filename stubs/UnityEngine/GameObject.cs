// Stands in for the Unity engine's GameObject: a named, tagged, layered object holding components in a hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        Transform m_Transform;

        /// <summary>
        /// A plain field taking any string; Unity's tag setter throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// A plain field with no check; Unity's layer setter accepts only 0 to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(m_Transform = new Transform());
            PlayerLoop.s_GameObjects.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type type in components) AddComponent(type);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// A plain string compare giving false for an undefined tag, where Unity reports an error.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy) SetHierarchyActive(this, !was);
        }

        internal static void SetHierarchyActive(GameObject go, bool active)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (!c.m_Destroyed) c.OnHierarchyActive(active);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) SetHierarchyActive(child.gameObject, active);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        internal Transform ReplaceTransform(Transform t)
        {
            Transform old = m_Transform;
            t.CopyLocalFrom(old);
            foreach (Transform child in old.m_Children.ToArray()) child.SetParentQuiet(t);
            Transform parent = old.parent;
            if (parent != null)
            {
                int index = parent.m_Children.IndexOf(old);
                old.SetParentQuiet(null);
                t.SetParentQuiet(parent);
                t.SetSiblingIndex(index);
            }
            old.m_Destroyed = true;
            t.m_GameObject = this;
            m_Components[m_Components.IndexOf(old)] = t;
            return m_Transform = t;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return null;
            if (componentType == typeof(RectTransform))
                return m_Transform as RectTransform ?? ReplaceTransform(new RectTransform());
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (activeInHierarchy) c.OnHierarchyActive(true);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t && !c.m_Destroyed) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T t && !c.m_Destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in m_Transform.m_Children)
            {
                found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(GetComponents<T>());
            foreach (Transform child in m_Transform.m_Children) child.gameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split('/', 2);
                foreach (GameObject go in PlayerLoop.s_GameObjects)
                {
                    if (go.m_Transform.parent != null || go.name != parts[0] || !go.activeInHierarchy) continue;
                    Transform t = go.m_Transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in PlayerLoop.s_GameObjects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            foreach (Transform child in m_Transform.m_Children.ToArray()) child.gameObject.DestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component c in m_Components.ToArray())
            {
                if (c is Transform) continue;
                if (wasActive) c.OnHierarchyActive(false);
                c.DestroyNow();
            }
            m_Transform.SetParentQuiet(null);
            m_Transform.m_Destroyed = true;
            PlayerLoop.s_GameObjects.Remove(this);
            m_Destroyed = true;
        }
    }
}
