// Stands in for the BehaviorDesigner asset's SharedBool: a shared variable holding a bool.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [System.Serializable]
    public partial class SharedBool : SharedVariable<bool>
    {
        public static implicit operator SharedBool(bool value) { return new SharedBool { mValue = value }; }
    }
}
