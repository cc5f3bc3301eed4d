using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Moves its unit along a NavMesh path, one step a frame: turns towards the next corner at angularSpeed, speeds up
/// by acceleration up to speed, and stops at the end (IsStop) or while paused (IsPause).
/// </summary>
public class LockStepAgentMovement : MonoBehaviour
{
    public float speed = 3.5f;
    public float angularSpeed = 120f;
    public float acceleration = 8f;
    public float radius = 0.5f;
    public float baseOffset;
    public int areaMask = NavMesh.AllAreas;
    public float stoppingDistance = 0.05f;
    public bool IsPause;

    readonly List<Vector3> m_szCorners = new List<Vector3>();
    int m_nCorner;
    float m_fCurSpeed;
    public string m_sFrom;

    public bool IsStop => m_nCorner >= m_szCorners.Count;

    public Vector3 destination => m_szCorners.Count > 0 ? m_szCorners[m_szCorners.Count - 1] : transform.position;

    public bool isOnNavMesh => NavMesh.SamplePosition(transform.position - Vector3.up * baseOffset, out _, 1f, areaMask);

    /// <summary>
    /// The way still to go along the path.
    /// </summary>
    public float remainingDistance
    {
        get
        {
            if (IsStop) return 0f;
            float fDis = Vector3.Distance(transform.position, m_szCorners[m_nCorner]);
            for (int i = m_nCorner + 1; i < m_szCorners.Count; i++) fDis += Vector3.Distance(m_szCorners[i - 1], m_szCorners[i]);
            return fDis;
        }
    }

    /// <summary>
    /// Heads for vPos along the ground; false when no path reaches it. isAgentPos: vPos is given at the agent's
    /// height (baseOffset above the ground).
    /// </summary>
    public bool SetDestination(Vector3 vPos, string sFrom = "", bool isAgentPos = true)
    {
        m_sFrom = sFrom;
        Vector3 vStart = transform.position - Vector3.up * baseOffset;
        Vector3 vEnd = isAgentPos ? vPos - Vector3.up * baseOffset : vPos;
        if (!PathFinder.TryFindPath(vStart, vEnd, 0, radius, areaMask, out Vector3[] routes, out _) || routes.Length == 0)
            return false;
        m_szCorners.Clear();
        m_szCorners.AddRange(routes);
        m_nCorner = routes.Length > 1 ? 1 : 0;
        return true;
    }

    public void OnStop()
    {
        m_szCorners.Clear();
        m_nCorner = 0;
        m_fCurSpeed = 0f;
    }

    /// <summary>
    /// Puts the unit at vPos (pushed or pulled by a skill), dropping its path.
    /// </summary>
    public void UpdateAgentPoss(Vector3 vPos)
    {
        OnStop();
        transform.position = vPos;
    }

    void Update()
    {
        Step(Time.deltaTime);
    }

    public void Step(float fDeltaTime)
    {
        if (IsPause || IsStop || fDeltaTime <= 0f) return;
        m_fCurSpeed = Mathf.Min(speed, m_fCurSpeed + acceleration * fDeltaTime);
        float fMove = m_fCurSpeed * fDeltaTime;
        Vector3 vPos = transform.position;
        while (fMove > 0f && !IsStop)
        {
            Vector3 vCorner = m_szCorners[m_nCorner] + Vector3.up * baseOffset;
            Vector3 vDir = vCorner - vPos;
            float fDis = vDir.magnitude;
            var vFlat = new Vector3(vDir.x, 0f, vDir.z);
            if (vFlat.sqrMagnitude > 1e-6f)
            {
                Quaternion qTo = Quaternion.LookRotation(vFlat);
                float fAngle = Quaternion.Angle(transform.rotation, qTo);
                transform.rotation = Quaternion.Slerp(transform.rotation, qTo, fAngle <= 0f ? 1f : Mathf.Min(1f, angularSpeed * fDeltaTime / fAngle));
            }
            if (fDis <= fMove || fDis <= stoppingDistance)
            {
                vPos = vCorner;
                fMove -= fDis;
                m_nCorner++;
                continue;
            }
            vPos += vDir / fDis * fMove;
            fMove = 0f;
        }
        transform.position = vPos;
        if (IsStop) m_fCurSpeed = 0f;
    }
}
