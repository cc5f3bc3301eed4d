// Stands in for the Unity engine's Object: names, instantiation (a GameObject with its components and children),
// destruction at the end of the frame, and Unity's rule that a destroyed object equals null and converts to false.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        static int s_NextInstanceId;
        readonly int m_InstanceId = ++s_NextInstanceId;
        string m_Name = "";
        internal bool m_Destroyed;

        public virtual string name { get => m_Name; set => m_Name = value; }

        public int GetInstanceID() => m_InstanceId;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => m_InstanceId;

        public override string ToString() => $"{name} ({GetType().FullName})";

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj)) PlayerLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj)) obj.DestroyNow();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // There is one scene, which is never unloaded: every object already outlives scene loads.
        }

        internal virtual void DestroyNow() => m_Destroyed = true;

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)Clone(original, parent, false, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Clone(original, null, false, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Clone(original, parent, false, position, rotation);

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopySerializedFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(sourceGo, map);
            clone.name = sourceGo.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopySerializedFields(from, pair.Value, map);

            Transform t = clone.transform;
            if (parent != null) t.SetParent(parent, worldPositionStays);
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            if (clone.activeInHierarchy) GameObject.SetHierarchyActive(clone, true);
            return original is Component c ? map[c] : clone;
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.m_ActiveSelf = source.m_ActiveSelf;
            map[source] = go;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform st)
                {
                    Transform t = go.transform;
                    if (st is RectTransform) t = go.ReplaceTransform(new RectTransform());
                    t.CopyLocalFrom(st);
                    map[st] = t;
                    continue;
                }
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                go.Attach(copy);
                map[c] = copy;
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = CloneHierarchy(source.transform.GetChild(i).gameObject, map);
                child.transform.SetParentQuiet(go.transform);
            }
            return go;
        }

        static void CopySerializedFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != null && type.Assembly != typeof(Object).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _:
                    return value;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || depth > 8) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute)) && !type.IsValueType && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(type);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly) f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            // A value of a type that fits none of the cases above, such as a Dictionary or a class
            // without [Serializable], goes to the clone as the same object. Unity does not
            // serialize such fields, so its clone gets whatever its own constructor and field
            // initializers give instead.
            return value;
        }
    }
}
