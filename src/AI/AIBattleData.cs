using JalveDex;
using UnityEngine;

/// <summary>
/// The fighting side of an AI unit: chooses the skill to cast at the target, and ends it.
/// </summary>
public class AIBattleData
{
    readonly AIInfo m_pInfo;

    public AIBattleData(AIInfo pInfo)
    {
        m_pInfo = pInfo;
    }

    /// <summary>
    /// Selects the first of the AI row's skills that can be cast now, when the target stands inside the attack band
    /// and the pause after the last skill is over. True when a skill was selected.
    /// </summary>
    public bool OnSelectSkill(TargetableObj pTarget)
    {
        if (m_pInfo.m_pSelectSkill != null || m_pInfo.AIData == null || TrueSync.BattleCtrl.checkIfDead(pTarget)) return false;
        if (Time.time - m_pInfo.m_fSkillEndTime < m_pInfo.m_BaseData.m_fSkillInterval && m_pInfo.m_fSkillEndTime > 0f) return false;
        Vector3 vTo = pTarget.transform.position - m_pInfo.m_pMe.transform.position;
        vTo.y = 0f;
        // With the slack Seek's attack position allows (0.05 on the squared distance), where the unit stops.
        float fDisSqr = vTo.sqrMagnitude;
        if (fDisSqr > Fun.GetDisSqr(m_pInfo.m_BaseData.m_fAttackMaxDis) + 0.05f || fDisSqr < Fun.GetDisSqr(m_pInfo.m_BaseData.m_fAttackMinDis) - 0.05f) return false;
        TargetableObjectData pData = m_pInfo.m_pMe.m_TargetableObjectData;
        foreach (int nSkillId in m_pInfo.AIData.m_szSkill_ID_List)
        {
            SkillBase pSkill = pData.GetOneSkill(nSkillId, 0);
            if (pSkill == null || !pSkill.m_pSkillCon.CheckSkillCanDo(nSkillId, true, pSkill.m_pSkillKey.m_nUniqueID, false)) continue;
            m_pInfo.m_pSelectSkill = pSkill;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The selected skill ended (or could not start): the next choice waits the skill interval.
    /// </summary>
    public void DoSkillFinish()
    {
        m_pInfo.m_pSelectSkill = null;
        m_pInfo.m_fSkillEndTime = Time.time;
    }
}
