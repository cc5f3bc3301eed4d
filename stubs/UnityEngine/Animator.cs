// Stand-in for UnityEngine.Animator: keeps the triggers set, the int and float parameters and the playback speed.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        public float speed = 1f;
        /// <summary>The controller asset it runs (none unless set) and that controller's parameters.</summary>
        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];
        public int parameterCount => parameters.Length;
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

        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);

        /// <summary>Damped in the engine; here the value is set at once.</summary>
        public void SetFloat(int id, float value, float dampTime, float deltaTime) => m_floats[id] = value;

        public float GetFloat(int id) => m_floats.TryGetValue(id, out float value) ? value : 0;

        string Name(int id) => s_names.TryGetValue(id, out var name) ? name : id.ToString();

        public void SetInteger(int id, int value) => SetInteger(Name(id), value);

        readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => m_bools[name] = value;

        public void SetBool(int id, bool value) => SetBool(Name(id), value);

        public bool GetBool(string name) => m_bools.TryGetValue(name, out bool value) && value;

        public void ResetTrigger(string name)
        {
            if (lastTrigger == name) lastTrigger = null;
        }

        public void ResetTrigger(int id) => ResetTrigger(Name(id));
    }
}
