// Stands in for the Unity engine's player loop, which the engine runs by itself and which here the program, its
// examples and tests run: PlayerLoop.RunFrame(deltaTime) runs one frame, PlayerLoop.Run(frames, deltaTime) several.
// A frame: [RuntimeInitializeOnLoadMethod] methods (first frame only), Start of new scripts, FixedUpdate steps,
// Update, coroutines and UniTask waits, LateUpdate, WaitForEndOfFrame coroutines, then the Destroy calls that are due.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Func<bool>> s_UpdateWaits = new List<Func<bool>>();
        internal static readonly List<Func<bool>> s_FixedUpdateWaits = new List<Func<bool>>();
        static readonly List<(Object obj, float time)> s_Destroys = new List<(Object, float)>();
        static bool s_Initialized;

        public static void Run(int frames, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < frames; i++) RunFrame(deltaTime);
        }

        public static void RunFrame(float deltaTime)
        {
            Initialize();
            Time.BeginFrame(deltaTime);
            foreach (MonoBehaviour b in Live())
            {
                if (b.m_Started || !b.isActiveAndEnabled) continue;
                b.m_Started = true;
                b.SendMessage("Start");
            }
            // Fixed steps per frame have no cap here: with a fixedDeltaTime of 0.02, RunFrame(1f)
            // runs about 50 FixedUpdate steps. Unity limits a frame's fixed steps through
            // Time.maximumDeltaTime.
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.BeginFixedStep();
                Send("FixedUpdate");
                RunWaits(s_FixedUpdateWaits);
                Time.EndFixedStep();
            }
            Send("Update");
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && c.Ready()) c.Step();
            RunWaits(s_UpdateWaits);
            Send("LateUpdate");
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (!c.m_Done && c.m_Wait == Coroutine.Wait.EndOfFrame) c.Step();
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (var due in s_Destroys.Where(d => d.time <= Time.time).ToArray())
            {
                s_Destroys.Remove(due);
                due.obj.DestroyNow();
            }
        }

        internal static void QueueDestroy(Object obj, float delay) => s_Destroys.Add((obj, Time.time + delay));

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner) c.m_Done = true;
        }

        static readonly Dictionary<Type, int> s_Order = new Dictionary<Type, int>();

        static int Order(Type type)
        {
            if (!s_Order.TryGetValue(type, out int order))
                s_Order[type] = order = type.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
            return order;
        }

        static MonoBehaviour[] Live() => s_Behaviours.OrderBy(b => Order(b.GetType())).ToArray();

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled) b.SendMessage(message);
        }

        static void RunWaits(List<Func<bool>> waits)
        {
            foreach (Func<bool> wait in waits.ToArray())
                if (wait()) waits.Remove(wait);
        }

        static void Initialize()
        {
            if (s_Initialized) return;
            s_Initialized = true;
            var methods = new List<(RuntimeInitializeLoadType type, MethodInfo method)>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || assembly.GetName().Name.StartsWith("System") || assembly.GetName().Name.StartsWith("Microsoft")) continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type type in types)
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attribute = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (attribute != null && method.GetParameters().Length == 0 && !method.ContainsGenericParameters)
                            methods.Add((attribute.loadType, method));
                    }
            }
            // All these methods run at the start of the first RunFrame, after any objects made
            // before it, whatever their loadType. In Unity, BeforeSceneLoad methods run before the
            // scene's objects wake.
            foreach (var entry in methods.OrderBy(m => m.type))
            {
                try { entry.method.Invoke(null, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
        }
    }
}
