using System;
using System.Collections.Generic;
using JalveDex;
using UnityEngine;

/// <summary>
/// Runs a room's area targets (DRCPNGameAreaTarget ids): starting them, ending each once the room's
/// monster waves are all cleared, and telling the room when every target has ended (won).
/// </summary>
public class AreaBuildMgr : MonoBehaviour
{
    int[] m_szTargetIds = Array.Empty<int>();
    GamePCtrl m_pGPCtrl;
    Action<bool> m_pOnEnd;
    readonly List<int> m_szRunning = new List<int>();
    readonly List<int> m_szEnded = new List<int>();
    readonly List<AreaConfig> m_szAreaCfg = new List<AreaConfig>();
    bool m_bStarted;
    bool m_bEnd;
    int m_nStop;

    public void SetInit(int[] szTargetIds, GamePCtrl pCtrl, Action<bool> pOnEnd)
    {
        m_szTargetIds = szTargetIds ?? Array.Empty<int>();
        m_pGPCtrl = pCtrl;
        m_pOnEnd = pOnEnd;
        m_szRunning.Clear();
        m_szEnded.Clear();
        m_bStarted = false;
        m_bEnd = false;
    }

    public void StartArea()
    {
        m_bStarted = true;
        for (int i = 0; i < m_szTargetIds.Length; i++)
        {
            if (m_szRunning.Contains(m_szTargetIds[i]) || m_szEnded.Contains(m_szTargetIds[i])) continue;
            m_szRunning.Add(m_szTargetIds[i]);
            m_pGPCtrl.OnGameAreaTargetStart(m_szTargetIds[i]);
        }
    }

    public void AddAreaConfig(AreaConfig pCfg)
    {
        if (pCfg == null || m_szAreaCfg.Contains(pCfg)) return;
        m_szAreaCfg.Add(pCfg);
        pCfg.SetInit(m_pGPCtrl);
    }

    /// <summary>
    /// Ends every target at once (a GM finish, or a room restored from a save as already done).
    /// </summary>
    public void GmEnd(bool bWin, bool bNotify)
    {
        m_bStarted = true;
        foreach (int nId in m_szTargetIds)
        {
            if (m_szEnded.Contains(nId)) continue;
            m_szRunning.Remove(nId);
            m_szEnded.Add(nId);
            if (bNotify) m_pGPCtrl.OnGameAreaTargetEnd(nId);
        }
        FinishAll(bWin, bNotify);
    }

    public void OnStop(int nStop)
    {
        m_nStop = nStop;
    }

    public void ClearGPCtrl()
    {
        m_pGPCtrl = null;
        m_pOnEnd = null;
    }

    public void RestAreaconfig()
    {
        m_szAreaCfg.Clear();
        m_szRunning.Clear();
        m_szEnded.Clear();
        m_bStarted = false;
        m_bEnd = false;
    }

    void FinishAll(bool bWin, bool bNotify)
    {
        if (m_bEnd) return;
        m_bEnd = true;
        if (bNotify) m_pOnEnd?.Invoke(bWin);
    }

    /// <summary>
    /// A running target ends when the room has monster waves and all of them are cleared.
    /// </summary>
    void Update()
    {
        if (!m_bStarted || m_bEnd || m_nStop != 0 || m_pGPCtrl == null) return;
        if (m_szRunning.Count > 0 && m_pGPCtrl.HaveFABD() && m_pGPCtrl.FABDClear())
        {
            foreach (int nId in new List<int>(m_szRunning))
            {
                m_szRunning.Remove(nId);
                m_szEnded.Add(nId);
                m_pGPCtrl?.OnGameAreaTargetEnd(nId);
            }
        }
        if (m_szRunning.Count == 0 && m_szEnded.Count == m_szTargetIds.Length) FinishAll(true, true);
    }
}
