// Stand-in for UnityEngine.Animator: keeps the triggers set, the int and float parameters and the playback speed.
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

        static readonly Dictionary<int, string> s_names = new Dictionary<int, string>();
        readonly Dictionary<int, float> m_floats = new Dictionary<int, float>();

        // A parameter's id: the same name always gives the same id.
        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name)
                hash = unchecked(hash * 31 + c);
            s_names[hash] = name;
            return hash;
        }

        public void SetTrigger(int id) => lastTrigger = s_names.TryGetValue(id, out var name) ? name : id.ToString();

        public void SetFloat(int id, float value) => m_floats[id] = value;
    }
}
