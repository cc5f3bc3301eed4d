using UnityEngine;

/// <summary>
/// Moves an agent over an off-mesh link (a jump between floors); isOnOffLinkIng is set while it crosses one.
/// </summary>
public class AgentLinkMover : MonoBehaviour
{
    public bool isOnOffLinkIng;
    public OffMeshLinkMoveMethod m_Method = OffMeshLinkMoveMethod.None;
}
