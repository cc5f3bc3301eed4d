// Stand-in for UnityEngine.Material: a shader's named values.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Material : Object
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => _floats[name] = value;

        public float GetFloat(string name) => _floats.TryGetValue(name, out var v) ? v : 0f;
    }
}
