// Stand-in for UnityEngine.Events.UnityEvent: a list of listeners called in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public partial class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => _listeners.Add(call);

        public void RemoveListener(UnityAction call) => _listeners.Remove(call);

        public void RemoveAllListeners() => _listeners.Clear();

        public void Invoke()
        {
            // Runtime listeners only; Unity also calls inspector-set persistent ones.
            foreach (var call in _listeners.ToArray()) call();
        }
    }
}
