/*
 * Keeps one hatred list per hatred id, so every entity that asks for the same id gets the same
 * list object. Lists are created lazily by OnGetHatredDataList. Updates and distance decline are
 * silently skipped for ids that no one has requested yet. OnClear clears each list before dropping
 * them all.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

public class HatredListMgr
{
    private GamePlay m_gamePlay;
    private Dictionary<int, HatredDataList> m_szAllHatredList = new Dictionary<int, HatredDataList>();
    
    public HatredListMgr(GamePlay gamePlay)
    {
        m_gamePlay = gamePlay;
    }

    //获取仇恨列表
    public HatredDataList OnGetHatredDataList(TargetableObj obj, int nHateId, bool isShare)
    {
        HatredDataList pSelfHatred = null;
        // A list is created only on the first request for an id; later calls with that id reuse
        // the stored list.
        if (!m_szAllHatredList.ContainsKey(nHateId))
        {
            pSelfHatred = new HatredDataList();
            pSelfHatred.OnInit(nHateId);
            m_szAllHatredList.Add(nHateId, pSelfHatred);
        }
        
        pSelfHatred = m_szAllHatredList[nHateId];
        // Member and share flag are passed on every call, including reuse, not only when the list
        // is created.
        pSelfHatred.OnSetMember(obj);
        pSelfHatred.OnSetShare(isShare);
        
        return pSelfHatred;
    }
    
    //更新仇恨
    public void OnUpdateHatredList(int nHatredId,TargetableObj pTarget, int nValue)
    {
        // An unknown id is ignored rather than creating a list, so updates before any
        // OnGetHatredDataList call are lost.
        if(!m_szAllHatredList.ContainsKey(nHatredId))
            return;
        
        m_szAllHatredList[nHatredId].OnUpdate(pTarget, nValue);
    }

    public void OnClear()
    {
        // Each list is cleared before the dictionary is emptied, so a caller still holding a list
        // reference sees it emptied.
        foreach (var szedaer in m_szAllHatredList)
        {
            szedaer.Value.OnClear();
        }
        m_szAllHatredList.Clear();
    }
    
    public void OnDeclinePercentageByDis(TargetableObj pSelfEntity, DRCPNHatredData pCfgHatredData)
    {
        HatredDataList pSelfHatred = null;
        if (pSelfEntity.AITree == null)
            return;
        // The list is found through the entity's AI info, so entities without an AI tree are
        // skipped above.
        int nHatredId = pSelfEntity.AITree.Aiinfo.m_nHatredListId;
        if (!m_szAllHatredList.ContainsKey(nHatredId))
        {
            return;
        }
        pSelfHatred = m_szAllHatredList[nHatredId];
        pSelfHatred.OnDeclinePercentageByDis(pSelfEntity, pCfgHatredData);
    }
    
    /// <summary>
    /// 根据伤害类型获取仇恨类型
    /// </summary>
    public static HatredType GetHatredType(DamageFromData damageFromData, int isToTag)
    {
        HatredType hatredType = HatredType.None;
        // For bullets only isToTag 1 gives a type (AttackToTarget); any other value returns None.
        if (damageFromData.m_nDamageType == DamageFromType.Bullet)
        {
            // 如果正在攻击目标，则是攻击仇恨
            if (isToTag == 1)
            {
                hatredType = HatredType.AttackToTarget;
            }
        }
        else
        {
            // For other damage, 0 gives HurtByTarget and any other value, for example 1 or 2,
            // gives HurtToTarget.
            hatredType = isToTag == 0 ? HatredType.HurtByTarget : HatredType.HurtToTarget;
        }

        return  hatredType;
    }
}
