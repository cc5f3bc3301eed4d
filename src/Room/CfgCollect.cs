using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects the room's gates: objects named in m_szGateNames (under the room root) that open when
/// the game area with the same index in m_szGateAreaIds ends.
/// </summary>
public class CfgCollect : MonoBehaviour
{
    public List<string> m_szGateNames = new List<string>();
    public List<int> m_szGateAreaIds = new List<int>();
    readonly List<GameObject> m_szGates = new List<GameObject>();
    GamePCtrl m_pGPCtrl;

    public void InitStance(Transform pRoot)
    {
        m_szGates.Clear();
        for (int i = 0; i < m_szGateNames.Count; i++)
        {
            Transform pGate = pRoot.Find(m_szGateNames[i]);
            m_szGates.Add(pGate != null ? pGate.gameObject : null);
        }
    }

    public void InitGateFunc(GamePCtrl pCtrl, bool bOpen)
    {
        m_pGPCtrl = pCtrl;
        for (int i = 0; i < m_szGates.Count; i++) m_szGates[i]?.SetActive(!bOpen);
    }

    public void GameAreaEnd(int nGameAreaId)
    {
        for (int i = 0; i < m_szGates.Count && i < m_szGateAreaIds.Count; i++)
        {
            if (m_szGateAreaIds[i] == nGameAreaId) m_szGates[i]?.SetActive(false);
        }
    }
}
