using JalveDex;
using UnityEngine;

/// <summary>
/// What the tasks of one unit's tree share: the unit, its AI row, its state (free or fighting), its threat list, the
/// skill it chose and its moving and sight numbers.
/// </summary>
public class AIInfo
{
    public TargetableObj m_pMe;
    public DRCPNAI AIData;
    public AIBaseData m_BaseData = new AIBaseData();
    public AIBattleData m_BattleData;
    public DRCPNHatredData m_CfgHatredData;
    public HatredDataList m_pHatredList;
    public int m_nTeamId;
    public int m_nHatredListId;
    public AI_State m_nState = AI_State.Free;

    public SkillBase m_pSelectSkill;
    public ChangeTargetType m_nChangeTargetType = ChangeTargetType.None;
    public EQSPosType m_nEqsPosType = EQSPosType.Normal;
    public float m_fSkillEndTime;
    public float m_fEnterFightTime;

    public bool m_bEnableBehavior = true;
    public bool m_bChangePosState;
    public bool m_bAttackHsObstacle;
    public bool m_bIdle;
    public bool m_bVigilant;
    public bool m_IsDodgeEnd = true;
    public bool m_bSearch;
    public int m_nSearchStage;
    public bool m_bIsReceiveThreatMessage;
    public bool IsFindPosInGoodAreaAttack;
    public bool IsMainPlayer;
    public bool IsCanEnterFight { get; set; }

    float[] m_szSuperFOVRadius;

    public AIInfo(TargetableObj pMe, DRCPNAI pAIData, int nTeamId, int nHatredListId, int nHatredCfgId = 1)
    {
        m_pMe = pMe;
        AIData = pAIData;
        m_nTeamId = nTeamId;
        m_nHatredListId = nHatredListId;
        m_BattleData = new AIBattleData(this);
        m_BaseData.OnSetAIData(pAIData);
        m_CfgHatredData = DRCPNHatredData.GetConfig(nHatredCfgId) ?? new DRCPNHatredData();
        if (pMe != null)
        {
            m_BaseData.m_vBornPos = pMe.transform.position;
            m_BaseData.m_vBornQua = pMe.transform.rotation;
        }
    }

    /// <summary>
    /// Enters the fight or goes back to free; a unit going free forgets its chosen skill and its threat.
    /// </summary>
    public void OnChangeState(AI_State nState)
    {
        if (m_nState == nState) return;
        m_nState = nState;
        if (nState == AI_State.Fight) m_fEnterFightTime = Time.time;
        if (nState == AI_State.Free)
        {
            m_pSelectSkill = null;
            m_bVigilant = false;
            m_bIsReceiveThreatMessage = false;
            m_pHatredList?.OnClear();
        }
    }

    public bool IsCanMove()
    {
        return AIData == null || AIData.m_nIsMove != 0;
    }

    /// <summary>
    /// Whether the position lies beyond the unit's chase range around its birth place (never, without a range).
    /// </summary>
    public bool IsWithOutFightArea(Vector3 vPos, bool bGround, bool bTarget = false)
    {
        if (m_BaseData.m_fZhuiJiRange <= 0f) return false;
        Vector3 vOff = vPos - m_BaseData.m_vBornPos;
        if (bGround) vOff.y = 0f;
        return vOff.sqrMagnitude > m_BaseData.m_fZhuiJiRange * m_BaseData.m_fZhuiJiRange;
    }

    /// <summary>
    /// The outer sight distance: widened while the unit is fighting or alerted, when a wider one is set.
    /// </summary>
    public float GetFovRadui()
    {
        if (m_szSuperFOVRadius != null && m_szSuperFOVRadius.Length > 0 && (m_nState == AI_State.Fight || m_bVigilant))
            return Mathf.Max(m_BaseData.m_fFOVRadui, m_szSuperFOVRadius[0]);
        return m_BaseData.m_fFOVRadui;
    }

    public float GetFovAngle()
    {
        if (m_szSuperFOVRadius != null && m_szSuperFOVRadius.Length > 1 && (m_nState == AI_State.Fight || m_bVigilant))
            return Mathf.Max(m_BaseData.m_fFOVAngle, m_szSuperFOVRadius[1]);
        return m_BaseData.m_fFOVAngle;
    }

    /// <summary>
    /// The sight when alerted: [distance, angle].
    /// </summary>
    public void OnSetSpuerFOVRadius(float[] szRadius)
    {
        m_szSuperFOVRadius = szRadius;
    }
}
