using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game actions (trigger areas) an object offers: each has a number, a centre, a radius and a
/// rotation. The ones in m_szOpenAc are open from the start; the level config components on the
/// same object add theirs (BDCfg.GetNewAcData).
/// </summary>
public class GameAcConfig : MonoBehaviour
{
    [Serializable]
    public class GameAcData
    {
        public int nNum;
        public Vector3 pCenter;
        public Vector3 pRadius;
        public Vector3 pRotate;
        public int nGameAcConfigId;
        public bool bJiaoHu;
    }

    public List<GameAcData> m_szAllGameAc = new List<GameAcData>();
    public List<int> m_szOpenAc = new List<int>();

    /// <summary>
    /// Adds the actions of the level config components, skipping numbers already configured.
    /// </summary>
    public void CollectBDCfg()
    {
        foreach (BDCfg pCfg in GetComponents<BDCfg>())
        {
            foreach (var pData in pCfg.GetNewAcData())
            {
                if (GetData(pData.nNum) == null) m_szAllGameAc.Add(pData);
            }
        }
    }

    public GameAcData GetData(int nNum)
    {
        return m_szAllGameAc.Find(data => data.nNum == nNum);
    }
}
