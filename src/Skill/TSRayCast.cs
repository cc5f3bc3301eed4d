/*
 * Runs raycasts and box casts in a given physics scene into a fixed 64-slot buffer. Each hit is
 * wrapped in a pooled TSHit, and the hits are returned nearest first. The _HurtCheck variants also
 * hit trigger colliders and then filter out unusable hits. The returned list and its entries are
 * reused by the next call on the same instance.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

/// <summary>
/// 房间内的射线/盒体检测，结果按距离排序，复用缓存
/// </summary>
public class TSRayCast
{
    /// <summary>
    /// Hits beyond 64 do not fit in the buffer and are lost.
    /// </summary>
    private const int MaxHits = 64;
    private readonly RaycastHit[] m_szRaycastHits = new RaycastHit[MaxHits];
    private readonly List<TSHit> m_szHits = new List<TSHit>();
    private readonly List<TSHit> m_szPool = new List<TSHit>();

    public void ClearCacheTargetableObj()
    {
        // Clearing the pool drops its TSHit instances, so later casts make new ones and hits
        // returned earlier are not overwritten.
        m_szHits.Clear();
        m_szPool.Clear();
    }

    public List<TSHit> RaycastNonAlloc(PhysicsScene scene, Vector3 origin, Vector3 dir, float dis, int layer, out int count)
    {
        int n = scene.Raycast(origin, dir, m_szRaycastHits, dis, layer, QueryTriggerInteraction.Ignore);
        return Collect(n, false, out count);
    }

    public List<TSHit> RaycastNonAlloc_HurtCheck(PhysicsScene scene, Vector3 origin, Vector3 dir, float dis, int layer, out int count)
    {
        // Collide makes trigger colliders count as hits, unlike the Ignore used by the plain
        // variants.
        int n = scene.Raycast(origin, dir, m_szRaycastHits, dis, layer, QueryTriggerInteraction.Collide);
        return Collect(n, true, out count);
    }

    public List<TSHit> BoxcastNonAlloc(PhysicsScene scene, Vector3 center, Vector3 halfExtents, Vector3 dir, Quaternion rot, float dis, int layer, out int count)
    {
        int n = scene.BoxCast(center, halfExtents, dir, m_szRaycastHits, rot, dis, layer, QueryTriggerInteraction.Ignore);
        return Collect(n, false, out count);
    }

    public List<TSHit> BoxcastNonAlloc_HurtCheck(PhysicsScene scene, Vector3 center, Vector3 halfExtents, Vector3 dir, Quaternion rot, float dis, int layer, out int count)
    {
        int n = scene.BoxCast(center, halfExtents, dir, m_szRaycastHits, rot, dis, layer, QueryTriggerInteraction.Collide);
        return Collect(n, true, out count);
    }

    /// <summary>
    /// 按距离排序；hurtCheck 时只保留地形和带 HurtCheck 的受击体（部位 None 的跳过）
    /// </summary>
    private List<TSHit> Collect(int n, bool hurtCheck, out int count)
    {
        m_szHits.Clear();
        for (int i = 0; i < n && i < MaxHits; i++)
        {
            var raycastHit = m_szRaycastHits[i];
            if (raycastHit.collider == null) continue;
            // The pool grows on demand. The slot index equals the number of hits kept so far, so a
            // slot filled by a rejected hit is overwritten by the next one.
            if (m_szPool.Count <= m_szHits.Count) m_szPool.Add(new TSHit());
            var tsHit = m_szPool[m_szHits.Count];
            tsHit.Set(raycastHit);
            // In hurt-check mode, hit parts marked None are skipped, and so are units hit on a
            // collider without a HurtCheck. Colliders that belong to no unit are kept.
            if (hurtCheck && tsHit.m_pHurtCheck != null && tsHit.m_pHurtCheck.damagePart == DamagePart.None) continue;
            if (hurtCheck && tsHit.m_pHurtCheck == null && tsHit.m_pTargetableObj != null) continue;
            m_szHits.Add(tsHit);
        }
        // Sorted nearest first by hit distance.
        m_szHits.Sort((a, b) => a.m_nDistance.CompareTo(b.m_nDistance));
        count = m_szHits.Count;
        return m_szHits;
    }
}
