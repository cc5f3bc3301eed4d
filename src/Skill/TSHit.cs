/*
 * Holds one physics hit prepared for skill use: the raw hit, its distance and point, the HurtCheck
 * on the collider, and the targetable unit it belongs to. Calling Set again refills an instance
 * for reuse.
 */
using UnityEngine;
using JalveDex;

/// <summary>
/// 一次射线/盒体检测的命中
/// </summary>
public class TSHit
{
    public RaycastHit hit;
    public TargetableObj m_pTargetableObj;
    public HurtCheck m_pHurtCheck;
    public float m_nDistance;
    public Vector3 m_HitPoint;

    public void Set(RaycastHit raycastHit)
    {
        hit = raycastHit;
        m_nDistance = raycastHit.distance;
        m_HitPoint = raycastHit.point;
        m_pHurtCheck = raycastHit.collider != null ? raycastHit.collider.GetComponent<HurtCheck>() : null;
        // The unit comes from the HurtCheck's link when there is one; otherwise it is the nearest
        // TargetableObj up the collider's hierarchy.
        m_pTargetableObj = m_pHurtCheck != null && m_pHurtCheck.targetableObj != null
            ? m_pHurtCheck.targetableObj
            : raycastHit.collider != null ? raycastHit.collider.GetComponentInParent<TargetableObj>() : null;
    }

    public TSHit Clone()
    {
        // Makes a shallow copy, so a caller can keep a hit after the pooled instance is
        // overwritten by the next cast.
        return (TSHit)MemberwiseClone();
    }
}
