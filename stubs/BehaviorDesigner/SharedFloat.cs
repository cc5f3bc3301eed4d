// Stands in for the BehaviorDesigner asset's SharedFloat: a shared variable holding a float.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [System.Serializable]
    public partial class SharedFloat : SharedVariable<float>
    {
        public static implicit operator SharedFloat(float value) { return new SharedFloat { mValue = value }; }
    }
}
