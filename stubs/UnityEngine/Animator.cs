// Stand-in for UnityEngine.Animator: keeps the triggers set, the int parameters and the playback speed.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        public float speed = 1f;
        public string lastTrigger;

        public void SetTrigger(string name) => lastTrigger = name;

        readonly Dictionary<string, int> m_Integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => m_Integers[name] = value;

        public int GetInteger(string name) => m_Integers.TryGetValue(name, out int value) ? value : 0;
    }
}
