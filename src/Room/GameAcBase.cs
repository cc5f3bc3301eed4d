using System;
using JalveDex;
using UnityEngine;

/// <summary>
/// One started game action: an area that, once open, fires its action for the first player inside
/// it (at once when it has no area). An interactive one (m_bIsJiaoHu) shows a tip until used.
/// </summary>
public class GameAcBase
{
    public int m_nNum;
    public bool m_bIsJiaoHu;
    public bool m_bOpen;
    public bool m_bDone;
    public bool m_bTiShi;
    GameAcConfig.GameAcData m_pData;
    Transform m_pOwner;
    Action<TargetableObj> m_pAction;

    public GameAcBase(int nNum, GameAcConfig.GameAcData pData, Transform pOwner, Action<TargetableObj> pAction)
    {
        m_nNum = nNum;
        m_pData = pData;
        m_pOwner = pOwner;
        m_pAction = pAction;
        m_bIsJiaoHu = pData != null && pData.bJiaoHu;
    }

    public void OnInit()
    {
        m_bTiShi = true;
    }

    public void CloseTiShi(bool bDone)
    {
        m_bTiShi = false;
        if (bDone) m_bDone = true;
    }

    /// <summary>
    /// Fires once when open and, for an area, when a player stands in it (radius by x, or a box
    /// of half size pRadius when y or z is set).
    /// </summary>
    public bool CheckFire(GamePlay pGamePlay)
    {
        if (!m_bOpen || m_bDone) return false;
        TargetableObj pFrom = null;
        if (m_pData != null && m_pData.pRadius != Vector3.zero)
        {
            Vector3 vCenter = m_pOwner != null ? m_pOwner.TransformPoint(m_pData.pCenter) : m_pData.pCenter;
            foreach (Partner pPartner in pGamePlay.GetPartners())
            {
                Vector3 vOff = pPartner.transform.position - vCenter;
                bool bIn = m_pData.pRadius.y == 0 && m_pData.pRadius.z == 0
                    ? new Vector2(vOff.x, vOff.z).magnitude <= m_pData.pRadius.x
                    : Mathf.Abs(vOff.x) <= m_pData.pRadius.x && Mathf.Abs(vOff.z) <= m_pData.pRadius.z;
                if (bIn) { pFrom = pPartner; break; }
            }
            if (pFrom == null) return false;
        }
        Fire(pFrom);
        return true;
    }

    public void Fire(TargetableObj pFrom)
    {
        if (m_bDone) return;
        m_bDone = true;
        CloseTiShi(true);
        m_pAction?.Invoke(pFrom);
    }
}
