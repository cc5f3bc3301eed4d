using System.Collections.Generic;
using UnityEngine;
using JalveDex;

/// <summary>
/// One threat list: hate per target lock id, shared by every member unit when the list is shared.
/// </summary>
public class HatredDataList
{
    public int m_nHatredId;
    public bool m_bShare;
    public readonly List<TargetableObj> m_szMember = new List<TargetableObj>();
    readonly Dictionary<int, int> m_szHate = new Dictionary<int, int>();
    readonly Dictionary<int, TargetableObj> m_szTarget = new Dictionary<int, TargetableObj>();

    public void OnInit(int nHatredId)
    {
        m_nHatredId = nHatredId;
        OnClear();
    }

    public void OnSetMember(TargetableObj obj)
    {
        if (obj != null && !m_szMember.Contains(obj)) m_szMember.Add(obj);
    }

    public void OnSetShare(bool isShare)
    {
        m_bShare = isShare;
    }

    /// <summary>
    /// Adds nValue hate to the target (a negative value lowers it, never below 0).
    /// </summary>
    public void OnUpdate(TargetableObj pTarget, int nValue)
    {
        if (pTarget == null) return;
        int nLockId = pTarget.m_TargetableObjectData.m_nLockId;
        m_szHate.TryGetValue(nLockId, out int nOld);
        m_szHate[nLockId] = Mathf.Max(0, nOld + nValue);
        m_szTarget[nLockId] = pTarget;
    }

    public int GetHateValue(int nLockId)
    {
        return m_szHate.TryGetValue(nLockId, out int nValue) ? nValue : 0;
    }

    /// <summary>
    /// Forgets the hate on one target.
    /// </summary>
    public void OnReset(int nLockId)
    {
        m_szHate.Remove(nLockId);
        m_szTarget.Remove(nLockId);
    }

    /// <summary>
    /// The hate on all live targets together.
    /// </summary>
    public int GetAllScore()
    {
        int nScore = 0;
        foreach (var pair in m_szHate)
        {
            if (m_szTarget.TryGetValue(pair.Key, out TargetableObj pTarget) && !Fun.IsDestroy(pTarget))
                nScore += pair.Value;
        }
        return nScore;
    }

    /// <summary>
    /// Lowers each target's hate by the configured percentage of the first distance band (from the unit's birth
    /// point to the target) it falls in.
    /// </summary>
    public void OnDeclinePercentageByDis(TargetableObj pSelf, DRCPNHatredData pCfg)
    {
        if (pCfg == null || pCfg.m_szDeclineDisPercentage.Length == 0 || pSelf == null) return;
        Vector3 vBorn = pSelf.AITree != null ? pSelf.AITree.Aiinfo.m_BaseData.m_vBornPos : pSelf.transform.position;
        foreach (int nLockId in new List<int>(m_szHate.Keys))
        {
            if (!m_szTarget.TryGetValue(nLockId, out TargetableObj pTarget) || Fun.IsDestroy(pTarget)) continue;
            float fDis = Vector3.Distance(vBorn, pTarget.transform.position);
            foreach (int[] band in pCfg.m_szDeclineDisPercentage)
            {
                if (band.Length < 2 || fDis > band[0]) continue;
                m_szHate[nLockId] = m_szHate[nLockId] * (100 - band[1]) / 100;
                break;
            }
        }
    }

    public void OnClear()
    {
        m_szHate.Clear();
        m_szTarget.Clear();
    }
}
