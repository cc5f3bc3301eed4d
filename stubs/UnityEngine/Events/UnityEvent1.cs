// Stand-in for UnityEngine.Events.UnityEvent<T0>: a list of one-argument listeners called in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public partial class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => _listeners.Add(call);

        public void RemoveListener(UnityAction<T0> call) => _listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in _listeners.ToArray()) call(arg0);
        }
    }
}
