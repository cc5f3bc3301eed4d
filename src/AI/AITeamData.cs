using System.Collections.Generic;
using UnityEngine;
using JalveDex;

/// <summary>
/// What one AI team knows: its targets (the list its units' trees share as TargetList), where each was last seen,
/// and the last threat position.
/// </summary>
public class AITeamData
{
    public int m_nTeamId;
    public Vector3 m_vThreatPos;
    readonly List<TargetableObj> m_szTargetList = new List<TargetableObj>();
    readonly Dictionary<int, Vector3> m_szLastPos = new Dictionary<int, Vector3>();

    public AITeamData(int nTeamId)
    {
        m_nTeamId = nTeamId;
    }

    public List<TargetableObj> GetTargetList()
    {
        return m_szTargetList;
    }

    public void OnAddTarget(TargetableObj pTarget)
    {
        if (Fun.IsDestroy(pTarget)) return;
        if (!m_szTargetList.Contains(pTarget)) m_szTargetList.Add(pTarget);
        m_vThreatPos = pTarget.transform.position;
        m_szLastPos[pTarget.m_TargetableObjectData.m_nLockId] = m_vThreatPos;
    }

    public void OnRemoveTarget(TargetableObj pTarget)
    {
        // A destroyed unit (== null) is still taken off the list.
        if (ReferenceEquals(pTarget, null)) return;
        m_szTargetList.Remove(pTarget);
        if (pTarget.m_TargetableObjectData != null) m_szLastPos.Remove(pTarget.m_TargetableObjectData.m_nLockId);
    }

    /// <summary>
    /// Drops the targets that died or were destroyed.
    /// </summary>
    public void OnRemoveDead()
    {
        for (int i = m_szTargetList.Count - 1; i >= 0; i--)
        {
            if (TrueSync.BattleCtrl.checkIfDead(m_szTargetList[i]))
                OnRemoveTarget(m_szTargetList[i]);
        }
    }

    /// <summary>
    /// Where the target was last seen; zero for a target the team doesn't know.
    /// </summary>
    public Vector3 GetTargetLastPos(int nLockId)
    {
        return m_szLastPos.TryGetValue(nLockId, out Vector3 pos) ? pos : Vector3.zero;
    }

    /// <summary>
    /// Forgets all targets (the fight is over); sFrom tells who asked.
    /// </summary>
    public void OnClearData(string sFrom)
    {
        m_szTargetList.Clear();
        m_szLastPos.Clear();
        m_vThreatPos = Vector3.zero;
    }
}
