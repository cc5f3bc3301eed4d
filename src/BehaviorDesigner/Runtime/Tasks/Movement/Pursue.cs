/*
 * A pursuit movement task with no members of its own, so all of its behavior comes from
 * NavMeshAgentMovement.
 */
using UnityEngine;
using UnityEngine.AI;
using Cysharp.Text;
using Utf8StringInterpolation;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    [TaskDescription("Pursue the target specified using the Unity NavMesh.")]
    [TaskCategory("Movement")]
    [HelpURL("http://www.opsive.com/assets/BehaviorDesigner/Movement/documentation.php?id=5")]
    [TaskIcon("Assets/Behavior Designer Movement/Editor/Icons/{SkinColor}PursueIcon.png")]
    public class Pursue : NavMeshAgentMovement
    {
        
    }
}
