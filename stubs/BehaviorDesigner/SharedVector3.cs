// Stands in for the BehaviorDesigner asset's SharedVector3: a shared variable holding a Vector3.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [System.Serializable]
    public partial class SharedVector3 : SharedVariable<Vector3>
    {
        public static implicit operator SharedVector3(Vector3 value) { return new SharedVector3 { mValue = value }; }
    }
}
