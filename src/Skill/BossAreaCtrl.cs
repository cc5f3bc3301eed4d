/*
 * Each LateUpdate while synced, pulls every target the tag query returns toward the area centre on
 * the ground plane. A target gets the buffs the first time it appears. After m_nCD ms, the end
 * actions run once at the centre with every buffed target. If Init is not given AttractAreaData,
 * LateUpdate does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

/// <summary>
/// 吸附区域（ActionAttractAreaEntity）的控制器：持续 m_nCD 毫秒把区域内的目标拉向中心
/// (m_nAttractPower 厘米/秒，衰减类型 1 时离中心越远越弱)，目标进入时加 buff，
/// 牵引结束后在中心执行结束动作
/// </summary>
public class BossAreaCtrl : ObjectEntityCtrl
{
    private AttractAreaData m_pData;
    private float m_fStartTime;
    private bool m_bAttractEnd;
    private readonly HashSet<TargetableObj> m_szBuffed = new HashSet<TargetableObj>();

    public override void Init(ObjectEntity pObject, ObjectEntityData pData)
    {
        base.Init(pObject, pData);
        m_pData = pData as AttractAreaData;
    }

    public override void Start()
    {
        base.Start();
        m_fStartTime = m_gamePlay.m_time;
        m_bAttractEnd = false;
    }

    void LateUpdate()
    {
        if (m_pData == null || m_bAttractEnd || !m_bIsSync) return;
        // Elapsed time is in seconds, so it is scaled to ms; for example, m_nCD 3000 ends the pull
        // 3 s after Start.
        if ((m_gamePlay.m_time - m_fStartTime) * 1000f >= m_pData.m_nCD)
        {
            OnAttractEnd();
            return;
        }
        float fRange = 0f;
        var cfg = DRCPNSkillTarget.Get(m_pData.m_nTagID);
        if (cfg != null) fRange = cfg.m_nDis * 0.01f;
        Vector3 center = m_pData.m_pPosition;
        foreach (var tag in m_gamePlay.m_skillTargetMgr.GetTag(m_pTagFromObj, m_pData.m_nTagID, TagCenterObj))
        {
            // HashSet.Add returns false for a target that is already buffed, so buffs are applied
            // once per target, even if it leaves and returns.
            if (m_szBuffed.Add(tag) && m_pData.m_szBuff != null && m_pData.m_szBuff.Length > 0)
                m_pData.AddBuffBySnapshot(m_pData.m_szBuff, tag.m_TargetableObjectData, null);
            Vector3 offset = center - tag.transform.position;
            offset.y = 0;
            float dis = offset.magnitude;
            // Targets within 0.1 m are left in place, which also keeps the division by dis below
            // away from zero.
            if (dis < 0.1f) continue;
            float power = m_pData.m_nAttractPower * 0.01f;
            // Example: with power 500 (5 m/s), range 10 m and a target 4 m away, the pull drops to
            // 5 × 0.6 = 3 m/s.
            if (m_pData.m_nAttractFalloffType == 1 && fRange > 0f) power *= Mathf.Clamp01(1f - dis / fRange);
            // The step is capped at the remaining distance, so a target is never carried past the
            // centre.
            Vector3 pos = tag.transform.position + offset / dis * Mathf.Min(dis, power * Time.deltaTime);
            if (tag is Partner partner) partner.m_pCharacterDataMgr.SetAllPos(pos);
            else if (tag.AITree != null && tag.AITree.LockStepAgent != null) tag.AITree.LockStepAgent.UpdateAgentPoss(pos);
            else tag.transform.position = pos;
        }
    }

    private void OnAttractEnd()
    {
        m_bAttractEnd = true;
        var szAction = m_pData.m_szEndActionIdList;
        if (szAction == null || szAction.Length == 0 || m_pData.m_pSkill == null) return;
        var param = new SActionParam(ActionParamFromType.none).SetPos(m_pData.m_pPosition);
        param.m_szTagObj = new List<TargetableObj>(m_szBuffed);
        foreach (int nActionId in szAction)
            m_pData.m_pSkill.DoAction(nActionId, null, null, param);
    }
}
