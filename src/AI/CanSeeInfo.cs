using UnityEngine;

/// <summary>
/// A unit in sight: when it was first seen and how long it must stay seen before it joins the threat list
/// (nearer units join sooner).
/// </summary>
public class CanSeeInfo
{
    public float m_SeeTargetTime;
    public float m_fAddTargetListTime;
    public long m_nNetId;

    public CanSeeInfo(float fSeeTime, float fToAIDis, float fViewDistance, long nNetId)
    {
        m_SeeTargetTime = fSeeTime;
        m_nNetId = nNetId;
        // Seen at the edge of the view: 1 s; right beside the unit: at once.
        m_fAddTargetListTime = fViewDistance > 0f && fToAIDis > 0f ? Mathf.Clamp01(fToAIDis / fViewDistance) : 0f;
    }
}
