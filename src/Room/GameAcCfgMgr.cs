/*
 * Keeps a table of game actions keyed by number and a list of opened numbers. A number can be
 * opened before or after its action is started, and whichever step comes second sets m_bOpen, so
 * the two calls can run in either order. Each frame every action is checked for firing against the
 * room's GamePlay.
 */
using System;
using System.Collections.Generic;
using JalveDex;
using UnityEngine;

/// <summary>
/// Runs the game actions of one object: starting one binds its number to an action, opening it lets
/// it fire (checked every frame), and AddOpenAc opens the ones configured open from the start.
/// </summary>
public class GameAcCfgMgr : MonoBehaviour
{
    GameObject m_pOwner;
    GameAcConfig m_pCfg;
    GamePCtrl m_pGPCtrl;
    readonly Dictionary<int, GameAcBase> m_szAc = new Dictionary<int, GameAcBase>();
    readonly List<int> m_szOpenIds = new List<int>();

    public void SetData(GameObject pOwner, GameAcConfig pCfg, GamePCtrl pCtrl = null)
    {
        m_pOwner = pOwner;
        m_pCfg = pCfg;
        m_pGPCtrl = pCtrl;
        // Runs the config's collect step before OnSatrt reads action data from it.
        m_pCfg?.CollectBDCfg();
    }

    public void AddOpenAc()
    {
        if (m_pCfg == null) return;
        OnOpenAc(m_pCfg.m_szOpenAc);
    }

    public GameAcBase OnSatrt<T>(int nNum, Action<TargetableObj, T> pAction, T pParam)
    {
        // The parameter is captured in the closure. The manager's own transform stands in for area
        // centres when no owner was given.
        var pAc = new GameAcBase(nNum, m_pCfg?.GetData(nNum), m_pOwner != null ? m_pOwner.transform : transform, from => pAction(from, pParam));
        // Starting the same number again replaces the earlier action.
        m_szAc[nNum] = pAc;
        if (m_szOpenIds.Contains(nNum)) pAc.m_bOpen = true;
        return pAc;
    }

    public void OnOpenAc(List<int> szNums)
    {
        for (int i = 0; i < szNums.Count; i++)
        {
            if (!m_szOpenIds.Contains(szNums[i])) m_szOpenIds.Add(szNums[i]);
            if (m_szAc.TryGetValue(szNums[i], out var pAc)) pAc.m_bOpen = true;
        }
    }

    public GameAcBase GetAc(int nNum)
    {
        m_szAc.TryGetValue(nNum, out var pAc);
        return pAc;
    }

    public void ClearAllAc()
    {
        foreach (var pAc in m_szAc.Values) pAc.CloseTiShi(false);
        m_szAc.Clear();
        m_szOpenIds.Clear();
    }

    void Update()
    {
        // Uses the room controller's GamePlay when it has one, otherwise the GamePlay that owns
        // this object.
        GamePlay pGamePlay = m_pGPCtrl?.GetGamePlay() ?? GamePlay.GetOwner(gameObject);
        if (pGamePlay == null || m_szAc.Count == 0) return;
        // Loops over a copy so that an action which starts or clears actions while firing cannot
        // break the enumeration.
        foreach (var pAc in new List<GameAcBase>(m_szAc.Values)) pAc.CheckFire(pGamePlay);
    }
}
