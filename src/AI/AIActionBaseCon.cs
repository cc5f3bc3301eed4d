using UnityEngine;

/// <summary>
/// The body side of an AI unit: aim IK on or off, turning to look at a point, and whether it staggers or changes
/// form (both keep the tree idle).
/// </summary>
public class AIActionBaseCon : MonoBehaviour
{
    public bool m_bIK;
    public object m_pIKTarget;
    public int m_nIKType;
    /// <summary>
    /// Game time until which the unit staggers from a hit, and until which it changes form.
    /// </summary>
    public float m_fStaggerEndTime;
    public float m_fChangeXingTaiEndTime;

    public void SetIK(bool bOpen, object pTarget = null, int nType = 0)
    {
        m_bIK = bOpen;
        m_pIKTarget = bOpen ? pTarget : null;
        m_nIKType = nType;
    }

    public bool IsStagger()
    {
        return Time.time < m_fStaggerEndTime;
    }

    public bool IsChangeXingTaing()
    {
        return Time.time < m_fChangeXingTaiEndTime;
    }

    /// <summary>
    /// Turns the unit about its up axis to face the point.
    /// </summary>
    public void LookAtTarget(Vector3 vPos)
    {
        Vector3 vDir = vPos - transform.position;
        vDir.y = 0f;
        if (vDir.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(vDir);
    }
}
