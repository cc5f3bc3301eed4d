using System.Collections.Generic;
using JalveDex;
using UnityEngine;

/// <summary>
/// The exits a game area opens: a player who steps within an open transfer config's radius of its
/// check position is moved to the config's target position and rotation.
/// </summary>
public class BuildTransfer : MonoBehaviour
{
    readonly List<BuildTransferConfig.TransferConfig> m_szOpen = new List<BuildTransferConfig.TransferConfig>();
    GamePCtrl m_pGPCtrl;

    public IReadOnlyList<BuildTransferConfig.TransferConfig> OpenTransfers => m_szOpen;

    public void SetTransferConfig(List<BuildTransferConfig.TransferConfig> szCfg, int nGameAreaId, GamePCtrl pCtrl)
    {
        m_pGPCtrl = pCtrl;
        for (int i = 0; i < szCfg.Count; i++)
        {
            if (szCfg[i].GameAreaId == nGameAreaId && !m_szOpen.Contains(szCfg[i])) m_szOpen.Add(szCfg[i]);
        }
    }

    void Update()
    {
        GamePlay pGamePlay = m_pGPCtrl?.GetGamePlay();
        if (pGamePlay == null) return;
        foreach (Partner pPartner in pGamePlay.GetPartners())
        {
            foreach (var pCfg in m_szOpen)
            {
                if (pCfg.TransferPosList.Count == 0) continue;
                if (Vector3.Distance(pPartner.transform.position, pCfg.GetCheckPos()) > pCfg.radius) continue;
                pPartner.OnSetPos(pCfg.GetPos(0));
                pPartner.OnSetRot(Quaternion.Euler(pCfg.GetRot(0)));
                break;
            }
        }
    }
}
