/*
 * Manages the abnormal states on one entity, along with the modifiers that entity applies to
 * states it causes. AddState checks locks and cooldown, reads level, extra-layer and time-rate
 * modifiers from the source's controller, then either restarts an existing state with the same ID
 * or removes conflicting states and creates and starts a new one. Each live state is kept in
 * m_szState, in a per-type bucket and in its source's m_szCreateState; StateDataCtrl keeps all
 * three in step when a state is added and when its end callback runs. Skill modifiers are stored
 * per skill and as totals, so OnDelSkill can subtract exactly what one skill added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using JalveDex;

/// <summary>
/// 异常状态 State  状态管理器
/// 
/// 属于单个 TargetAbleObj 的状态管理
/// </summary>
public class AbnormalStateCtrl
{
    TargetableObjectData m_pOwner;
    /// <summary>
    /// Totals of all skill modifiers this entity holds; when this entity is the source, AddState on
    /// a target reads these values.
    /// </summary>
    private AbnormalStateData m_pData;
    /// <summary>
    /// Scratch slot shared by GetSkillASData, the Sub methods and OnDelSkill; each of them
    /// overwrites it.
    /// </summary>
    private AbnormalStateData m_pTempData;
    /// <summary>
    /// States currently on this entity; AddState restarts an existing ID rather than adding it
    /// again.
    /// </summary>
    private List<AbnormalState> m_szState = new List<AbnormalState>();

    /// <summary>
    /// The same states grouped by config state type, for JingHua; buckets stay in the dictionary
    /// after they empty.
    /// </summary>
    private Dictionary<int, List<AbnormalState>> m_szStateByType = new Dictionary<int, List<AbnormalState>>();
    /// <summary>
    /// Lock count per state ID; AddState refuses an ID while its count is above 0, and the key
    /// stays at 0 after unlocking.
    /// </summary>
    private Dictionary<int, int> m_szStateLock      = new Dictionary<int, int>();

    private Dictionary<int, float> m_szStateStartTime = new Dictionary<int, float>();   //状态开始时间   （状态的CD时间记录）       标记为当前正在发起这个状态的时间点（如果是DOT就是开始施放技能时间）

    // 数据结构，记录技能释放时给 抵达的状态 添加的修饰数据
    private Dictionary<int, AbnormalStateData> m_szSkillChangeData = new Dictionary<int, AbnormalStateData>();

    /// <summary>
    /// States this entity started on any target, itself included; the target's controller adds and
    /// removes them through CreateState and CreateStateEnd.
    /// </summary>
    public List<AbnormalState> m_szCreateState = new List<AbnormalState>();

    /// <summary>
    /// 获取该实体受到的最大叠加层数
    /// </summary>
    /// <returns></returns>
    public int GetMaxLayer()
    {
        // Highest layer count among this entity's states, or 0 when it has none.
        int nLength = m_szState.Count;
        int nMax = 0;
        for(int i = 0; i < nLength; i++)
        {
            if (nMax < m_szState[i].m_nLayer) nMax = m_szState[i].m_nLayer;
        }
        return nMax;
    }

    public int GetLayer(int nID)
    {
        // An ID of -1 asks for the highest layer over all states; an ID that is not present gives
        // 0.
        if(nID == -1) return GetMaxLayer();
        AbnormalState pState = GetStateByID(nID);
        if (pState == null) return 0;
        return pState.m_nLayer;
    }

    /// <summary>
    /// 寻找状态
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public AbnormalState GetStateByID(int nID)
    {
        // Linear search that returns the first state with this ID, or null.
        int nLength = m_szState.Count;
        for (int i = 0; i < nLength; i++)
        {
            if(nID == m_szState[i].m_pCfg.m_nStateID) return m_szState[i];
        }
        return null;
    }

    public void Init(TargetableObjectData pOwner)
    {
        m_pOwner = pOwner;
        // Must run before any modifier method, since they all update m_pData.
        m_pData = new AbnormalStateData();
    }

    public void AddStateLock(int nStateID)
    {
        // Locks are counted, and each AddStateLock needs a matching DelStateLock. The
        // post-increment tests the old count, so the state is deleted only when the count moves
        // from 0 to 1, whether the key is new or is coming back from 0.
        if (m_szStateLock.ContainsKey(nStateID))
        {
            if (m_szStateLock[nStateID]++ == 0) DelState(nStateID);     //重新锁定时删除状态
        }
        else
        {
            m_szStateLock.Add(nStateID , 1);
            DelState(nStateID);                     //开始锁定时删除状态
        }

    }
    public void DelStateLock(int nStateID)
    {
        // An unmatched unlock is logged and leaves the count unchanged, so it never drops below 0.
        if (!m_szStateLock.ContainsKey(nStateID))
        {
            Fun.LNErr("异常状态管理 StateLock 数据异常，删除状态锁的时候，未发现有锁定数据");
        }
        else if (m_szStateLock[nStateID] == 0)
        {
            Fun.LNErr("异常状态管理 StateLock 数据异常，删除状态锁的时候，未发现有锁定数据");
        }
        else m_szStateLock[nStateID]--;
    }

    private AbnormalStateData GetSkillASData(int nSkillID)
    {
        // Skill ID 0 yields null, so the callers' ?. skip per-skill tracking and update only the
        // totals; any other ID gets its entry created on first use.
        m_pTempData = null;
        if(nSkillID != 0 && !m_szSkillChangeData.TryGetValue(nSkillID, out m_pTempData))
        {
            m_pTempData = new AbnormalStateData();
            m_szSkillChangeData.Add(nSkillID, m_pTempData);
        }
        return m_pTempData;
    }

    /// <summary>
    /// 增加一个技能给与的最大叠加层数
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <param name="nAddNum"></param>
    public void AddExtraMaxLayer(int nSkillID, int nAddNum)
    {
        //技能数据
        GetSkillASData(nSkillID)?.AddExtraMaxLayer(nAddNum);
        //最终数据
        m_pData.AddExtraMaxLayer(nAddNum);
    }

    public void SubExtraMaxLayer(int nSkillID, int nSubNum)
    {
        // Subtracts from the skill's entry if there is one and from the totals, which clamp at 0,
        // then pushes the new total max layer to every state this entity created.
        if (nSubNum <= 0) return;

        //技能数据
        AbnormalStateData pData = null;
        if (m_szSkillChangeData.TryGetValue(nSkillID, out pData) )
        {
            pData.SubExtraMaxLayer(nSubNum);
        }
        //最终数据
        m_pData.SubExtraMaxLayer(nSubNum);

        int nLength = m_szCreateState.Count;
        for (int i = 0; i < nLength; i++)
        {
            m_szCreateState[i].OnChangeMaxLayer(m_pData.m_nExtraMaxLayer);
        }
    }


    /// <summary>
    /// 增加 状态额外叠加层数
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <param name="nStateID"></param>
    /// <param name="nAddNum"></param>
    public void AddCreateExtraLayer(int nSkillID, int nStateID, int nAddNum)
    {
        //技能数据
        GetSkillASData(nSkillID)?.AddCreateExtraLayer(nStateID, nAddNum);
        //最终数据
        m_pData.AddCreateExtraLayer(nStateID, nAddNum);
    }

    /// <summary>
    /// 减少 状态额外叠加层数
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <param name="nStateID"></param>
    /// <param name="nSubNum"></param>
    public void SubCreateExtraLayer(int nSkillID, int nStateID, int nSubNum)
    {
        // Amounts of 0 or less are rejected here because the per-state Sub in AbnormalStateData
        // has no such check.
        if (nSubNum <= 0) return;
        //技能数据
        m_pTempData = null;
        if (m_szSkillChangeData.TryGetValue(nSkillID, out m_pTempData))
        {
            m_pTempData.SubCreateExtraLayer(nStateID, nSubNum);
        }
        //最终数据
        m_pData.SubCreateExtraLayer(nStateID, nSubNum);
    }


    /// <summary>
    /// 增加 状态时间增幅 万分比
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <param name="nStateID"></param>
    /// <param name="nAddNum"></param>
    public void AddStateTimeAddRate(int nSkillID, int nStateID, int nAddNum)
    {
        //技能数据
        GetSkillASData(nSkillID)?.AddStateTimeAddRate(nStateID, nAddNum);
        //最终数据
        m_pData.AddStateTimeAddRate(nStateID, nAddNum);
    }

    public void SubStateTimeAddRate(int nSkillID, int nStateID, int nSubNum)
    {
        // Same pattern as SubCreateExtraLayer, for the time-rate bonus.
        if (nSubNum <= 0) return;
        //技能数据
        m_pTempData = null;
        if (m_szSkillChangeData.TryGetValue(nSkillID, out m_pTempData))
        {
            m_pTempData.SubStateTimeAddRate(nStateID, nSubNum);
        }
        //最终数据
        m_pData.SubStateTimeAddRate(nStateID, nSubNum);
    }


    /// <summary>
    /// 增加 状态等级
    /// </summary>
    /// <param name="nSkillID"></param>
    /// <param name="nStateID"></param>
    /// <param name="nAddNum"></param>
    public void AddStateLvl(int nSkillID, int nStateID, int nAddNum)
    {
        //技能数据
        GetSkillASData(nSkillID)?.AddStateLvl(nStateID, nAddNum);
        //最终数据
        m_pData.AddStateLvl(nStateID, nAddNum);
    }
    public void SubStateLvl(int nSkillID, int nStateID, int nSubNum)
    {
        // Same pattern as SubCreateExtraLayer, for the level bonus.
        if (nSubNum <= 0) return;
        //技能数据
        m_pTempData = null;
        if (m_szSkillChangeData.TryGetValue(nSkillID, out m_pTempData))
        {
            m_pTempData.SubStateLvl(nStateID, nSubNum);
        }
        //最终数据
        m_pData.SubStateLvl(nStateID, nSubNum);
    }

    public void CreateState(AbnormalState pState)
    {
        // Called by the target's StateDataCtrl, not by this entity's own states.
        m_szCreateState.Add(pState);
    }
    public void CreateStateEnd(AbnormalState pState)
    {
        m_szCreateState.Remove(pState);
    }

    /// <summary>
    /// 给自己添加一个状态
    /// </summary>
    /// <param name="nStateID"></param>
    /// <param name="pFrom"></param>
    public bool AddState(int nStateID, TargetableObjectData pFrom)
    {
        if (m_szStateLock.ContainsKey(nStateID) && m_szStateLock[nStateID] > 0) return false; //如果当前状态被锁定，则不能添加这个状态

        DRCPNAbnormalState pConfig = DRCPNAbnormalState.Get(nStateID);
        if (m_szStateStartTime.ContainsKey(nStateID))
        {
            // m_nCD is scaled by 0.001 to match game time: with m_nCD 2000, a state last applied
            // at 10.0 is refused at 11.5 and accepted at 12.0. The start time moves forward only
            // when the CD has passed.
            if (pFrom.gamePlay.m_time - m_szStateStartTime[nStateID] < pConfig.m_nCD * 0.001f) return false; //如果当前状态处在CD，则判定为不能添加这个状态
            m_szStateStartTime[nStateID] = pFrom.gamePlay.m_time;
        }
        else
        {
            // The CD start is recorded here even if creation later returns null.
            m_szStateStartTime.Add(nStateID, pFrom.gamePlay.m_time);
        }

        //构造一系列数值
        int nExtraLayer   = 0;            //额外生效效果层数
        // These modifiers are read from the source's controller, not from this one.
        if (pFrom.m_pAbnormalStateCtrl.m_pData.m_szCreateStateExtraLayer.ContainsKey(nStateID)) nExtraLayer = pFrom.m_pAbnormalStateCtrl.m_pData.m_szCreateStateExtraLayer[nStateID];

        int nExtraTimeRate = 0;           //额外时间倍率
        if (pFrom.m_pAbnormalStateCtrl.m_pData.m_szStateTimeAddRate.ContainsKey(nStateID)) nExtraTimeRate = pFrom.m_pAbnormalStateCtrl.m_pData.m_szStateTimeAddRate[nStateID];

        int nLvl = 1;                     //状态等级
        // Stored level bonuses are always positive, so nLvl is at least 1.
        if (pFrom.m_pAbnormalStateCtrl.m_pData.m_szStateLvlAdd.ContainsKey(nStateID)) nLvl = 1 + pFrom.m_pAbnormalStateCtrl.m_pData.m_szStateLvlAdd[nStateID];

        //查找是否已经有这个状态
        int nLength = m_szState.Count;
        for (int i = 0; i < nLength; i++)
        {
            // An existing state with this ID is restarted with the new source and modifiers
            // instead of being duplicated; this path removes no conflicting states.
            if (m_szState[i].m_pCfg.m_nStateID == nStateID)
            {
                return m_szState[i].Restart(pFrom, nExtraLayer, pFrom.m_pAbnormalStateCtrl.m_pData.m_nExtraMaxLayer, nExtraTimeRate, nLvl);  //从新计时
            }
        }

        //可以重叠
        OnAddState(nStateID);                   //执行新状态对旧状态的删除逻辑

        //创建状态
        AbnormalState pState = AbnormalState.Create(nStateID, pFrom, m_pOwner, OnStateEnd);
        // Create returns null when the config has neither a control nor an effect duration.
        if (pState == null) return false;   

        // Indexed before Start, so the state is already listed when its timers and buffs begin.
        StateDataCtrl(true, pState);
        pState.Start(nExtraLayer, pFrom.m_pAbnormalStateCtrl.m_pData.m_nExtraMaxLayer, nExtraTimeRate, nLvl);  

        return true;
    }

    public bool     DelState(int nStateID)
    {
        int nLength = m_szState.Count;
        for (int i = 0; i < nLength; i++)
        {
            // Break grants break buffs, and its end callback removes the state from the lists, so
            // the loop returns at once.
            if (m_szState[i].m_pCfg.m_nStateID == nStateID)
            {
                m_szState[i].Break();   //让状态主动结束
                return true;
            }
        }
        return false;
    }

    private void OnAddState(int nStateID)
    {
        int nLength = m_szState.Count;
        // Each current state whose m_nDelByState mask has the new ID's bit is broken, one at a
        // time: for ID 3 the bit is 1<<3 = 8. Every Break shrinks m_szState, so the scan restarts
        // until no existing state matches.
        for (int i = nLength - 1; i >= 0; i--)
        {
            // m_nDelByState is a bitmask over state IDs, so only IDs 0..31 can be matched.
            if (nStateID >= 0 && nStateID < 32 && (m_szState[i].m_pCfg.m_nDelByState & (1 << nStateID)) != 0)
            {
                m_szState[i].Break();   //让状态主动结束
                OnAddState(nStateID);   //最多移除一个，移除完后重新判定，直到所有的状态都不影响本状态
                break;                  
            }
        }
    }

    /// <summary>
    /// 执行清理
    /// </summary>
    public void ClearAll()
    {
        // Own states are cleared with OnClear, which skips the end callback, so the lists are
        // emptied directly at the end. Then every state this entity started elsewhere is broken
        // without break buffs, iterating backwards because each Break removes its entry from
        // m_szCreateState through the owner's callback.
        int nLength = m_szState.Count;
        for (int i = nLength - 1; i >= 0; i--)
        {
            m_szState[i].OnClear();
        }

        nLength = m_szCreateState.Count;
        for (int i = nLength - 1; i >= 0; i--)
        {
            m_szCreateState[i].Break(false); //让状态主动结束
        }

        m_szStateByType.Clear();            //清理状态 partType 集合索引
        m_szState.Clear();                  //把自身的状态也清理了
    }

    public void JingHua(int nStateType, int nDelCount)
    {
        // Removes up to nDelCount states of one type; -1 or any count at least the bucket size
        // means all of them.
        if (!m_szStateByType.ContainsKey(nStateType)) return;
        if (nDelCount == -1 || nDelCount >= m_szStateByType[nStateType].Count)
        {
            nDelCount = m_szStateByType[nStateType].Count;
        }

        int nLength = m_szStateByType[nStateType].Count;
        // IDs are copied first because each DelState removes a state from the bucket being read.
        int[] szState = new int[nLength];
        for (int i = 0; i < nLength; i++)
        {
            szState[i] = m_szStateByType[nStateType][i].m_pCfg.m_nStateID;
        }

        // Fun.ArrayRandom runs only when a subset is wanted; the first nDelCount IDs in the array
        // are then deleted.
        if (nDelCount < szState.Length) Fun.ArrayRandom(szState, nDelCount);

        for (int i = 0; i < nDelCount; i++)
        {
            DelState(szState[i]);
        }
    }

    /// <summary>
    /// 状态结束的回调
    /// </summary>
    private void OnStateEnd(AbnormalState pState)
    {
        // End callback passed to every state this controller creates.
        StateDataCtrl(false, pState);
    }

    private void StateDataCtrl(bool bAdd, AbnormalState state)
    {
        // Adding puts the state in this entity's list, in its source's created list and in its
        // type bucket, creating the bucket on first use.
        if (bAdd)
        {
            m_szState.Add(state);
            state.m_pFrom.m_pAbnormalStateCtrl.CreateState(state);

            if (!m_szStateByType.ContainsKey(state.m_pCfg.m_nStateType)) m_szStateByType.Add(state.m_pCfg.m_nStateType, new List<AbnormalState>());
            m_szStateByType[state.m_pCfg.m_nStateType].Add(state);
        }
        else
        {
            // Removal undoes the same three entries; if the bucket is missing, that step is
            // skipped.
            m_szState.Remove(state);
            state.m_pFrom.m_pAbnormalStateCtrl.CreateStateEnd(state);

            if (!m_szStateByType.ContainsKey(state.m_pCfg.m_nStateType))
            {
                return;
            }
            m_szStateByType[state.m_pCfg.m_nStateType].Remove(state);
        }
    }

    /// <summary>
    /// 当玩家释放技能时，需要删除技能下修饰状态数据
    /// </summary>
    /// <param name="nSkillID"></param>
    public void OnDelSkill(int nSkillID)
    {
        // Undoes one skill's modifiers by subtracting each stored amount from both the skill's
        // entry and the totals, then dropping the entry.
        if (!m_szSkillChangeData.TryGetValue(nSkillID, out m_pTempData)) return;
        if(m_pTempData.m_nExtraMaxLayer > 0)
        {
            SubExtraMaxLayer(nSkillID, m_pTempData.m_nExtraMaxLayer);
        }

        int i;
        int nLength = 0;
        // Snapshots are needed because the Sub calls remove keys from these same dictionaries as
        // values reach 0, which would break enumeration of the live dictionary.
        var szCreateExtraLayer = m_pTempData.m_szCreateStateExtraLayer.ToArray();
        nLength = szCreateExtraLayer.Length;
        for (i = 0; i < nLength; i++)
        {
            var data = szCreateExtraLayer[i];
            SubCreateExtraLayer(nSkillID, data.Key, data.Value);
        }

        var szTimeAddRate = m_pTempData.m_szStateTimeAddRate.ToArray();
        nLength = szTimeAddRate.Length;
        for (i = 0; i < nLength; i++)
        {
            var data = szTimeAddRate[i];
            SubStateTimeAddRate(nSkillID, data.Key, data.Value);
        }

        var szLvlAdd = m_pTempData.m_szStateLvlAdd.ToArray();
        nLength = szLvlAdd.Length;
        for (i = 0; i < nLength; i++)
        {
            var data = szLvlAdd[i];
            SubStateLvl(nSkillID, data.Key, data.Value);
        }

        m_szSkillChangeData.Remove(nSkillID);
    }

}
