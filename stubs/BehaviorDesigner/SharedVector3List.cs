// Stands in for the BehaviorDesigner asset's SharedVector3List: a shared variable holding a list of points.
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [System.Serializable]
    public partial class SharedVector3List : SharedVariable<List<Vector3>>
    {
    }
}
