/*
 * Three small components that make an entity track a target in LateUpdate. ObjAttachCtrl copies
 * both position and rotation from an attach point. ObjFollowCtrl copies only position, plus a
 * fixed offset. ObjectEntityACCtrl just records that an action ended. Both trackers stop on their
 * own once Fun.IsDeath reports the target dead, and the entity stays where it last was.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 实体挂在对象的挂点上，跟随挂点的位置和朝向
/// </summary>
public class ObjAttachCtrl : MonoBehaviour
{
    private Transform m_pEntity;
    private TargetableObj m_pParent;
    private Transform m_pAttachPoint;

    public void SetAttach(Transform entity, ObjectEntityType type, TargetableObj parent, int nAttachPoint)
    {
        m_pEntity = entity;
        m_pParent = parent;
        // Only a Character with a positive attach-point id is asked for a point. Any other parent,
        // or a null result, falls back to the parent's own transform.
        m_pAttachPoint = parent is Character character && nAttachPoint > 0 ? character.GetAttachPoint(nAttachPoint) : null;
        if (m_pAttachPoint == null) m_pAttachPoint = parent.transform;
        Follow();
    }

    public void UnAttach()
    {
        m_pParent = null;
        m_pAttachPoint = null;
    }

    void LateUpdate()
    {
        if (m_pParent == null) return;
        if (Fun.IsDeath(m_pParent))
        {
            UnAttach();
            return;
        }
        Follow();
    }

    private void Follow()
    {
        if (m_pEntity == null || m_pAttachPoint == null) return;
        m_pEntity.position = m_pAttachPoint.position;
        m_pEntity.rotation = m_pAttachPoint.rotation;
    }
}

/// <summary>
/// 实体跟随对象的位置（不跟朝向）
/// </summary>
public class ObjFollowCtrl : MonoBehaviour
{
    private Transform m_pEntity;
    private TargetableObj m_pTarget;
    private Vector3 m_pOffset;

    public void SetFollow(Transform entity, TargetableObj target)
    {
        m_pEntity = entity;
        m_pTarget = target;
        // The offset is captured once, so the entity keeps the same world-space displacement and
        // ignores the target's rotation.
        m_pOffset = entity.position - target.transform.position;
    }

    void LateUpdate()
    {
        if (m_pTarget == null || m_pEntity == null) return;
        if (Fun.IsDeath(m_pTarget))
        {
            m_pTarget = null;
            return;
        }
        m_pEntity.position = m_pTarget.transform.position + m_pOffset;
    }
}

/// <summary>
/// 实体的动作(AC)表现：结束时通知客户端
/// </summary>
public class ObjectEntityACCtrl : MonoBehaviour
{
    public bool m_bEnd;

    public void ACEnd(ObjectEntityData data)
    {
        m_bEnd = true;
    }
}
