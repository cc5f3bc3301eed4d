// Stand-in for FairyGUI's EventListener (the FairyGUI UI library is not here): the callbacks of one event of one object.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public partial class EventListener
    {
        public object owner { get; private set; }
        public string type { get; private set; }
        readonly List<Delegate> callbacks = new List<Delegate>();

        public EventListener(object owner, string type)
        {
            this.owner = owner;
            this.type = type;
        }

        public bool isEmpty => callbacks.Count == 0;

        public void Add(EventCallback0 callback) => AddCallback(callback);
        public void Add(EventCallback1 callback) => AddCallback(callback);
        public void Remove(EventCallback0 callback) => callbacks.Remove(callback);
        public void Remove(EventCallback1 callback) => callbacks.Remove(callback);

        public void Set(EventCallback0 callback)
        {
            callbacks.Clear();
            AddCallback(callback);
        }

        public void Set(EventCallback1 callback)
        {
            callbacks.Clear();
            AddCallback(callback);
        }

        public void Clear() => callbacks.Clear();

        void AddCallback(Delegate callback)
        {
            if (callback != null && !callbacks.Contains(callback))
            {
                callbacks.Add(callback);
            }
        }

        /// <summary>
        /// Runs the callbacks in the order they were added; returns whether one stopped propagation.
        /// </summary>
        public bool Call(object data = null)
        {
            var context = new EventContext { sender = owner, type = type, data = data };
            // Mixed kinds run in the order added here, while FairyGUI runs every one-argument
            // callback before the no-argument ones.
            foreach (var callback in callbacks.ToArray())
            {
                if (callback is EventCallback0 c0) c0();
                else ((EventCallback1)callback)(context);
            }
            return context.isPropagationStopped;
        }
    }
}
