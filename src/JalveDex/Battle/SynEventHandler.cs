using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace JalveDex
{
    /// <summary>
    /// Named events on a broker (a unit's data, a room, any object): listeners register by broker and name and get
    /// the event's arguments. Listeners are called in the order they registered; one may unregister while called.
    /// </summary>
    public static class SynEventHandler
    {
        private static readonly ConditionalWeakTable<object, Dictionary<string, List<Delegate>>> m_szEvents = new();

        private static List<Delegate> Listeners(object broker, string name, bool bCreate)
        {
            if (broker == null || name == null) return null;
            if (!m_szEvents.TryGetValue(broker, out var szEvents))
            {
                if (!bCreate) return null;
                szEvents = m_szEvents.GetValue(broker, _ => new Dictionary<string, List<Delegate>>());
            }
            if (!szEvents.TryGetValue(name, out var szList) && bCreate)
            {
                szList = new List<Delegate>();
                szEvents.Add(name, szList);
            }
            return szList;
        }

        private static void Register(object broker, string name, Delegate action)
        {
            if (action == null) return;
            Listeners(broker, name, true)?.Add(action);
        }

        private static void Unregister(object broker, string name, Delegate action)
        {
            Listeners(broker, name, false)?.Remove(action);
        }

        public static void RegisterEvent(object broker, string name, Action action) => Register(broker, name, action);
        public static void UnregisterEvent(object broker, string name, Action action) => Unregister(broker, name, action);
        public static void RegisterEvent<T>(object broker, string name, Action<T> action) => Register(broker, name, action);
        public static void UnregisterEvent<T>(object broker, string name, Action<T> action) => Unregister(broker, name, action);
        public static void RegisterEvent<T1, T2>(object broker, string name, Action<T1, T2> action) => Register(broker, name, action);
        public static void UnregisterEvent<T1, T2>(object broker, string name, Action<T1, T2> action) => Unregister(broker, name, action);

        /// <summary>
        /// An event without arguments. A call with OnlyForExecuteEvent false only announces it before its value is
        /// worked out (BobmMgr's radius, count); listeners run on the call with true, so they see the final value.
        /// </summary>
        public static void ExecuteEvent(object broker, string name, bool OnlyForExecuteEvent = true)
        {
            if (!OnlyForExecuteEvent) return;
            foreach (var action in Snapshot(broker, name))
            {
                if (action is Action a) a();
            }
        }

        public static void ExecuteEvent<T>(object broker, string name, T arg)
        {
            foreach (var action in Snapshot(broker, name))
            {
                if (action is Action<T> a) a(arg);
                else if (action is Action plain) plain();
            }
        }

        public static void ExecuteEvent<T1, T2>(object broker, string name, T1 arg1, T2 arg2)
        {
            foreach (var action in Snapshot(broker, name))
            {
                if (action is Action<T1, T2> a) a(arg1, arg2);
                else if (action is Action<T2> second) second(arg2);
                else if (action is Action plain) plain();
            }
        }

        private static Delegate[] Snapshot(object broker, string name)
        {
            var szList = Listeners(broker, name, false);
            return szList == null || szList.Count == 0 ? Array.Empty<Delegate>() : szList.ToArray();
        }
    }
}
