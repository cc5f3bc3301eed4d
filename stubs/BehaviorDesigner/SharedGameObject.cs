// Stands in for the BehaviorDesigner asset's SharedGameObject: a shared variable holding a GameObject.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [System.Serializable]
    public partial class SharedGameObject : SharedVariable<GameObject>
    {
    }
}
