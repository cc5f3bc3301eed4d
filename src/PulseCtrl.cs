/*
 * Runs an expanding ring pulse. The radius grows from the start radius with a starting speed and
 * an acceleration and is capped at the end radius. Each LateUpdate queries targets between the
 * previous and the current outer radius, then damages and buffs each target once. Reaching the end
 * radius sets m_bEnd, and ToEnd follows in the same LateUpdate. Update scales the visual with the
 * same formula on its own time origin. Every per-frame entry point goes through TryGetGamePlay,
 * which disables the component when no GamePlay is found.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Battle;
using JalveDex;

public class PulseCtrl : ObjectEntityCtrl
{
    PulseData m_pData;
    /// <summary>
    /// Holds every target already hit, so overlapping queries never hit one twice.
    /// </summary>
    List<TargetableObj> hurtObjectList = new List<TargetableObj>();
    List<TargetableObj> tempObjectList;
    /// <summary>
    /// Inner radius of the next query. It starts at the start radius and then takes the last outer
    /// radius.
    /// </summary>
    float minDis = 0f;//伤害的最小范围
    float distance;//伤害范围
    float maxDis = 0f;//伤害的最大范围
    float damageValue;//实际变化得出的攻击力
    float addValue;
    float startTime;
    float m_fShowStartTime;
    float m_fShowmaxDis;
    bool m_bEnd = false;
    /// <summary>
    /// Added to the distance in the distance-based damage formula.
    /// </summary>
    float hurtBaseValue = 0.1f;
    TagExtentParam m_pTagExtentParam;
    BufffValue m_pBuffValue;
    bool m_hasLoggedMissingGamePlay;
    //数据的一个赋值
    public override void Init(ObjectEntity pObject, ObjectEntityData pData)
    {
        base.Init(pObject, pData);
        m_pData = pData as PulseData;
        minDis = m_pData.m_nStartRadius;//最小的范围
        // Stays at zero until Update computes the first size.
        transform.localScale = Vector3.zero;//默认为零

        // The two-element distance array is filled on each query with the inner and outer radius.
        // The height comes from the target config when one exists.
        m_pTagExtentParam = new TagExtentParam(1, 0, new int[] { 0, 0 }, 200);
        DRCPNSkillTarget targetCfg = DRCPNSkillTarget.Get(m_pData.m_nTargetId);
        if (targetCfg != null)
            m_pTagExtentParam.m_pExtent.m_nHeight = targetCfg.m_nExtentHeight;

        //赋值tagFrom
        m_pTagFromObj.m_pPos = transform.position;
        m_pTagFromObj.m_pRot = transform.rotation;
        m_pTagFromObj.m_pForward = transform.forward;
        m_pTagFromObj.m_pRight = transform.right;

        // 赋值buff参数
        int extraBuffElementNum = (m_pData.m_pOwnerData?.m_pAttr == null || m_pData.m_pSkill?.m_pSkillData == null)
            ? 0
            : SkillManager.GetSkillAttValue(m_pData.m_pOwnerData, m_pData.m_pSkill.m_pSkillData, 702);
        if (extraBuffElementNum > 0)
        {
            m_pBuffValue = new BufffValue();
            m_pBuffValue.m_nAddElementNum = extraBuffElementNum; // 给Buff附加自身属性
        }
        else
        {
            m_pBuffValue = null;
        }
    }
    //启动准备
    public override void Start()
    {
        // Without GamePlay, base.Start is skipped and the component is already disabled.
        if (!TryGetGamePlay("Start", out GamePlay gamePlay))
            return;

        base.Start();
        startTime = gamePlay.m_time;//毫秒单位
        m_fShowStartTime = gamePlay.m_time;
        m_bEnd = false;
    }
    public void LateUpdate()
    {
        if (!TryGetGamePlay("LateUpdate", out GamePlay gamePlay))
            return;

        // Targets are queried before ending, so the frame that reaches the end radius still
        // damages its last ring.
        OnGetTag(gamePlay);
        if (m_bEnd)
        {
            ToEnd();
        }
    }

    private void Update()
    {
        if (!TryGetGamePlay("Update", out GamePlay gamePlay))
            return;

        float t = gamePlay.m_time - m_fShowStartTime;
        if (t > 0)
        {
            float baseMaxDis = m_fShowmaxDis;//上次展示范围
            // r = r0 + v·t + a·t²/2. For example, r0 = 100, v = 0.5, a = 0.001 and t = 200 give
            // 100 + 100 + 20 = 220.
            m_fShowmaxDis = m_pData.m_nStartRadius + m_pData.m_nDiffusionStartSpeed * t + 0.5f * m_pData.m_nDiffusionAcceleration * t * t;//根据配置算出展示范围

            if (m_fShowmaxDis > m_pData.m_nEndRadius)
                m_fShowmaxDis = m_pData.m_nEndRadius;

            // X and Z scale by r·0.01/5 and Y stays 1. For example, a radius of 500 gives a scale
            // of (1, 1, 1).
            transform.localScale = new Vector3(1, 0, 1) * (m_fShowmaxDis * 0.01f / 5) + Vector3.up; //随着范围变大而变化，因为面板是以米为单位，欧拉角为厘米
        }
    }
    private void OnGetTag(GamePlay gamePlay)
    {
        m_pTagExtentParam.m_pExtent.m_szExtentDis[0] = (int)minDis;//最小范围
        // Same growth formula as Update, measured from startTime. Start sets both times to the
        // same value.
        float t = gamePlay.m_time - startTime;
        maxDis = m_pData.m_nStartRadius + m_pData.m_nDiffusionStartSpeed * t + 0.5f * m_pData.m_nDiffusionAcceleration * t * t;//创建了几帧
        //最大范围
        if (maxDis > m_pData.m_nEndRadius)
        {
            maxDis = m_pData.m_nEndRadius;
            // The flag is set on the capped frame, and this frame's query still runs.
            m_bEnd = true;//跳转到end块上
        }
        m_pTagExtentParam.m_pExtent.m_szExtentDis[1] = (int)maxDis;
        tempObjectList = gamePlay.m_skillTargetMgr.GetTag(m_pTagFromObj, m_pData.m_nTargetId, TagCenterObj, m_pTagExtentParam);
        // Next frame's ring starts where this one ended, for example [100, 220) and then [220, …).
        // The int casts truncate both bounds.
        minDis = maxDis;//赋值给下一个伤害范围，完成了范围伤害被数值确定
        if (tempObjectList.Count == 0)
            return;//中间没有实体活着

        for (int i = 0; i < tempObjectList.Count; i++)//循环取出标记的数组，注意类型
        {
            if (tempObjectList[i] == null)
                continue;

            if (!hurtObjectList.Contains(tempObjectList[i]))//如果最开始的对象里没有不同的元素存在，进行伤害 不符的合并和相同的过滤
            {
                hurtObjectList.Add(tempObjectList[i]);//把标记好的物件放到数组里面
                DamageCfgParam pDamageParam = null;
                // With live damage, each target gets its own config. Otherwise a clone of the
                // entity default is used, so setting m_nValue leaves the shared config unchanged.
                if (m_pData.CanUseLiveSkillDamage())
                    pDamageParam = m_pData.m_pSkillActionCfg.GetDamageCfgParam(m_pData.m_pOwnerData, tempObjectList[i].m_TargetableObjectData);

                if (pDamageParam == null)
                    pDamageParam = m_pData.m_pSkillDamageParam?.Clone();

                if (pDamageParam != null)
                {
                    if (m_pData.m_DamageIsDis == 1)
                    {
                        distance = Vector3.Distance(m_pData.m_pPosition, tempObjectList[i].transform.position);
                        // damage = base1 + base2·(distance + 0.1)/endRadius. For example, base1 =
                        // 100, base2 = 200, distance 4.9 and endRadius 500 give 100 + 200·5/500 =
                        // 102.
                        damageValue = m_pData.m_nBaseDamageOne + m_pData.m_nBaseDamageTwo * (distance + hurtBaseValue) / m_pData.m_nEndRadius;//伤害跟距离有关
                        pDamageParam.m_nValue = (int)damageValue;
                    }
                    DoDamage(tempObjectList[i], m_pEntityData.m_pPosition, pDamageParam);
                }
                // The buff is added even when no damage config was found.
                m_pData.AddBuffBySnapshot(m_pData.m_szAddBuffId, tempObjectList[i].m_TargetableObjectData, m_pBuffValue);//将标记好附加buff,每次销毁再生成，需要清空数组
            }
        }

    }

    private bool TryGetGamePlay(string stage, out GamePlay gamePlay)
    {
        gamePlay = m_pObject != null ? m_pObject.m_GamePlay : null;
        if (gamePlay != null)
            return true;

        // Only the first failure is logged. The component is disabled on every failure.
        if (!m_hasLoggedMissingGamePlay)
        {
            m_hasLoggedMissingGamePlay = true;
            Debug.LogWarning(BattleLogContext.Line("[PulseCtrl]", "GamePlayMissing",
                $"stage={stage}, entityId={m_pData?.Id ?? 0}, skillId={m_pData?.m_pSkill?.m_nSkillId ?? m_pData?.m_nSkillID ?? 0}, " +
                $"actionId={m_pData?.m_pSkillActionCfg?.m_nID ?? 0}, targetId={m_pData?.m_nTargetId ?? 0}",
                BattleLogContext.GamePlay(gamePlay),
                BattleLogContext.Obj("entity", gameObject)));
        }
        // Disabling stops Update and LateUpdate from calling in again.
        enabled = false;
        return false;
    }
}
