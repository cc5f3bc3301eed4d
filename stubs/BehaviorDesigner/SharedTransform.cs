// Stands in for the BehaviorDesigner asset's SharedTransform: a shared variable holding a Transform.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [System.Serializable]
    public partial class SharedTransform : SharedVariable<Transform>
    {
    }
}
