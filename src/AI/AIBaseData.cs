using System.Collections.Generic;
using JalveDex;
using UnityEngine;

/// <summary>
/// The numbers one AI unit moves, sees and fights by: speeds, sight cones, attack band, chase range, birth place and
/// patrol path.
/// </summary>
public class AIBaseData
{
    /// <summary>
    /// Perception switches: m_nIsZhuDong 0 makes a unit that never looks for targets itself.
    /// </summary>
    public class AIBaseCfgData
    {
        public int m_nIsZhuDong = 1;
    }

    public AIBaseCfgData m_CfgData = new AIBaseCfgData();
    public float m_fWalkSpeed = 2f;
    public float m_fRunSpeed = 4f;
    public float m_fAcceleration = 8f;
    public float m_fFOVRadui = 12f;
    public float m_fFOVAngle = 120f;
    public float m_fFOVRadui_1 = 3f;
    public float m_fFOVAngle_1 = 360f;
    public float m_fAttackMinDis = 0f;
    public float m_fAttackMaxDis = 2f;
    public float m_fAimDistance = 15f;
    public float m_fMeleeOffDis = 0.5f;
    /// <summary>
    /// How far from its birth place a unit chases (0: no limit); m_nIsCanZhuiJi 0 makes one that doesn't chase.
    /// </summary>
    public float m_fZhuiJiRange = 0f;
    public int m_nIsCanZhuiJi = 1;
    /// <summary>
    /// Seconds between the end of one skill and the choice of the next.
    /// </summary>
    public float m_fSkillInterval = 1f;
    public Vector3 m_vBornPos;
    public Quaternion m_vBornQua = Quaternion.identity;
    public PatrolType m_nPatrolType = PatrolType.None;
    public List<Vector3> m_szPatrolList = new List<Vector3>();
    public List<int> m_szPatrolRandomWayData = new List<int>();
    public DRCPNPatrolPath DRCPNPatrolData;

    /// <summary>
    /// Takes the attack band the AI row sets (its zero values keep the defaults).
    /// </summary>
    public void OnSetAIData(DRCPNAI pAIData)
    {
        if (pAIData == null) return;
        if (pAIData.m_fAttackMinDis > 0f) m_fAttackMinDis = pAIData.m_fAttackMinDis;
        if (pAIData.m_fAttackMaxDis > 0f) m_fAttackMaxDis = pAIData.m_fAttackMaxDis;
    }

    /// <summary>
    /// Patrol along the path row's points ([x, y, z, ...] each, in the room under pRoot; index 5 the wait, 7 the move
    /// state, 8 the arrive distance).
    /// </summary>
    public void OnSetPatrolPath(DRCPNPatrolPath pPath, Transform pRoot)
    {
        DRCPNPatrolData = pPath;
        m_szPatrolList.Clear();
        m_szPatrolRandomWayData.Clear();
        if (pPath == null)
        {
            m_nPatrolType = PatrolType.None;
            return;
        }
        foreach (float[] pos in pPath.m_szPosData)
        {
            if (pos.Length < 3) continue;
            m_szPatrolRandomWayData.Add(m_szPatrolList.Count);
            m_szPatrolList.Add(pRoot.TransformPoint(new Vector3(pos[0], pos[1], pos[2])));
        }
        m_nPatrolType = PatrolType.PosList;
    }
}
