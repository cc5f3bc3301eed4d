using System.Collections.Generic;
using JalveDex;
using UnityEngine;

/// <summary>
/// Binds the room's game-action events to its actions: each configured action, when fired, starts
/// its task in the room's encounter elements.
/// </summary>
public class GameAcEventMgr : MonoBehaviour
{
    GamePlay m_pGamePlay;
    GameAcCfgMgr m_pAcMgr;
    readonly List<GameAcBase> m_szAc = new List<GameAcBase>();

    public void SetData(GamePlay pGamePlay, GameAcCfgMgr pAcMgr, GameAcEventConfig pCfg, DRCPNScene pScene)
    {
        m_pGamePlay = pGamePlay;
        m_pAcMgr = pAcMgr;
        if (pCfg == null || pAcMgr == null) return;
        foreach (var pEvt in pCfg.m_szEvents)
        {
            m_szAc.Add(pAcMgr.OnSatrt(pEvt.nAcNum, OnEvent, pEvt));
        }
    }

    void OnEvent(TargetableObj pFrom, GameAcEventConfig.AcEvent pEvt)
    {
        (m_pGamePlay?.m_game as FAUnitMode)?.m_evtEleMgr?.ActiveEvtByTask(pEvt.nTaskIndex);
    }

    public void ClearData()
    {
        for (int i = 0; i < m_szAc.Count; i++) m_szAc[i].CloseTiShi(false);
        m_szAc.Clear();
        m_pAcMgr = null;
        m_pGamePlay = null;
    }
}
