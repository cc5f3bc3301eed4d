// Stands in for the Unity engine's Transform: the hierarchy and the local/world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : Component, System.Collections.IEnumerable
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        Transform m_Parent;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal virtual void CopyLocalFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }

        public Transform parent
        {
            get => m_Parent;
            set => SetParent(value, true);
        }

        public Transform root => m_Parent == null ? this : m_Parent.root;
        public int childCount => m_Children.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => m_Children[index];

        // foreach over a transform walks its children as they were when it began.
        public System.Collections.IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentQuiet(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 parentScale = p != null ? p.lossyScale : Vector3.one;
                localScale = new Vector3(Div(scale.x, parentScale.x), Div(scale.y, parentScale.y), Div(scale.z, parentScale.z));
            }
            if (wasActive != gameObject.activeInHierarchy) GameObject.SetHierarchyActive(gameObject, !wasActive);
        }

        internal void SetParentQuiet(Transform p)
        {
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here, whereas Unity would reorder it among the scene's
            // root objects.
            if (m_Parent == null) return;
            m_Parent.m_Children.Remove(this);
            m_Parent.m_Children.Insert(Mathf.Clamp(index, 0, m_Parent.m_Children.Count), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void DetachChildren()
        {
            foreach (Transform child in m_Children.ToArray()) child.SetParent(null, true);
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.m_Parent)
                if (t == parent) return true;
            return false;
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.m_Children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 position
        {
            get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
            set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
            set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }

        public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void SetLocalPositionAndRotation(Vector3 localPosition, Quaternion localRotation)
        {
            this.localPosition = localPosition;
            this.localRotation = localRotation;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, p);
            return m_Parent == null ? inParent : m_Parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Vector3 TransformVector(Vector3 vector)
        {
            Vector3 inParent = localRotation * Vector3.Scale(localScale, vector);
            return m_Parent == null ? inParent : m_Parent.TransformVector(inParent);
        }

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);

        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(dir, worldUp);
        }
    }
}
