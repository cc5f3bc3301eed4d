using System;
using System.Collections.Generic;

namespace GameHotfix.Framework
{
    /// <summary>
    /// Synchronous event bus keyed by event type. A dispatch calls the listeners registered when it
    /// starts; a listener removed during the dispatch is not called any more.
    /// </summary>
    public class EventDispatcher
    {
        private readonly Dictionary<string, List<Action<BaseEvent>>> _listeners = new Dictionary<string, List<Action<BaseEvent>>>();

        public void AddEventListener(string type, Action<BaseEvent> listener)
        {
            if (!_listeners.TryGetValue(type, out var list))
            {
                list = new List<Action<BaseEvent>>();
                _listeners[type] = list;
            }
            if (!list.Contains(listener)) list.Add(listener);
        }

        public void RemoveEventListener(string type, Action<BaseEvent> listener)
        {
            if (_listeners.TryGetValue(type, out var list)) list.Remove(listener);
        }

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }

        public void DispatchEvent(string type, object evtObject = null)
        {
            DispatchEvent(new BaseEvent(type, evtObject));
        }

        public void DispatchEvent<T>(T evt) where T : BaseEvent
        {
            if (evt == null || !_listeners.TryGetValue(evt.Type, out var list) || list.Count == 0) return;
            foreach (var listener in list.ToArray())
            {
                if (list.Contains(listener)) listener(evt);
            }
        }
    }
}
