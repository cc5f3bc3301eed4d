using System.Collections.Generic;
using JalveDex;
using UnityEngine;

/// <summary>
/// The conditions of the AI behaviours (reposition, skill), per AI row and behaviour. Each unit gets its own copy
/// (its cool-downs are its own); a behaviour runs when all of its conditions hold.
/// </summary>
public class BehaviorParamManager
{
    readonly Dictionary<(int, BehaviorType), List<BhCondData>> m_szCond = new Dictionary<(int, BehaviorType), List<BhCondData>>();

    public void OnAddBehaviorCond(int nAIKey, BehaviorType nType, BhCondData pCond)
    {
        if (!m_szCond.TryGetValue((nAIKey, nType), out List<BhCondData> szList))
            m_szCond[(nAIKey, nType)] = szList = new List<BhCondData>();
        szList.Add(pCond);
    }

    /// <summary>
    /// The unit's conditions of the behaviour, by kind (only kind nOnly when not none); false when it has none.
    /// </summary>
    public bool OnCreateBehaviorCondList(AIInfo pInfo, BehaviorType nType, BehaviorCondType nOnly,
        out Dictionary<BehaviorCondType, List<BhCondData>> szCond)
    {
        szCond = new Dictionary<BehaviorCondType, List<BhCondData>>();
        if (pInfo?.AIData == null || !m_szCond.TryGetValue((pInfo.AIData.m_nKey, nType), out List<BhCondData> szList))
            return false;
        foreach (BhCondData pCond in szList)
        {
            if (nOnly != BehaviorCondType.none && pCond.m_nType != nOnly) continue;
            if (!szCond.TryGetValue(pCond.m_nType, out List<BhCondData> szKind))
                szCond[pCond.m_nType] = szKind = new List<BhCondData>();
            szKind.Add(pCond.Clone());
        }
        return szCond.Count > 0;
    }

    /// <summary>
    /// Whether every condition holds; when they do, the cool-downs start again.
    /// </summary>
    public bool OnCheckBehaviorCondList(TargetableObj pMe, AIInfo pInfo, Dictionary<BehaviorCondType, List<BhCondData>> szCond, CheckCDType nCDType)
    {
        if (szCond == null || szCond.Count == 0 || Fun.IsDestroy(pMe)) return false;
        foreach (var pair in szCond)
        {
            foreach (BhCondData pCond in pair.Value)
            {
                if (!AIFun.OnBiJiao(GetValue(pMe, pInfo, pCond), pCond.m_fValue, pCond.m_nOperator)) return false;
            }
        }
        if (szCond.TryGetValue(BehaviorCondType.cd, out List<BhCondData> szCd))
            foreach (BhCondData pCond in szCd) pCond.m_fLastTime = Time.time;
        return true;
    }

    static float GetValue(TargetableObj pMe, AIInfo pInfo, BhCondData pCond)
    {
        switch (pCond.m_nType)
        {
            case BehaviorCondType.battale:
                return pInfo.m_nState == AI_State.Fight ? 1f : 0f;
            case BehaviorCondType.cd:
                return Time.time - pCond.m_fLastTime;
            case BehaviorCondType.dis:
                TargetableObj pTarget = pMe.AITree != null ? pMe.AITree.GetTargetEntity() : null;
                return Fun.IsDestroy(pTarget) ? float.MaxValue : Vector3.Distance(pMe.transform.position, pTarget.transform.position);
            case BehaviorCondType.enterFighttime:
                return pInfo.m_nState == AI_State.Fight ? Time.time - pInfo.m_fEnterFightTime : 0f;
        }
        return 0f;
    }
}
