/*
 * Tracks one abnormal state on a target. It owns up to three game timers (control, effect and a
 * looping repeat) and the buff ID sets chosen for the current level, and it pushes buffs to
 * BuffMgr as those timers start, tick and end. Create builds an idle instance from the config,
 * Start applies one stack and arms the timers, Restart cancels the old timers and calls Start
 * again, and Break forces an end. The state finishes through End, which runs the end callback
 * supplied at creation so the owning controller can unregister it. A timer ID of -1 means the
 * timer is not running, and the code checks for it throughout.
 */
using System;
using JalveDex;
using UnityEngine;

/// <summary>
/// 
/// 状态结束的三种情况，
/// 状态循环间隔的计时器，  会在 生效计时器 或者 控制计时器 结束的时候删除，
/// 
/// </summary>
public partial class AbnormalState
{
    /// <summary>
    /// 结束原因
    /// </summary>
    enum EndFrom
    {
        Timer,  //因为计时器结束，这种情况下并不再决定删除buff，交给buff自己管理
        Break,  //主动Break
    }

    /// <summary>
    /// Config row for this state ID; it supplies the durations, control layer count, repeat
    /// interval and both the plain and the per-level buff ID tables.
    /// </summary>
    public DRCPNAbnormalState m_pCfg { get; private set; }

    /// <summary>
    /// 这个状态的叠加层数
    /// </summary>
    public int m_nLayer { get; private set; } = 0;

    /// <summary>
    /// Level whose buff IDs are currently loaded; it starts at 0, so the first Start always sees a
    /// different level and loads the arrays.
    /// </summary>
    public    int     m_nLvl = 0;

    private   float   m_nStartTime = 0;   //状态开始时间
    /// <summary>
    /// Source passed to every buff call; Restart replaces it with the latest source.
    /// </summary>
    public    TargetableObjectData m_pFrom = null;

    private TargetableObjectData m_pOwner;          //状态的拥有者

    private long      m_nControlTimerID = -1;       //控制效果的计时器ID
    private long      m_nEffectTimerID  = -1;        //生效效果计时器id

    private long    m_nRepeateTimerID = -1;         //循环效果的计时器id

    /// <summary>
    /// Buff ID sets resolved for m_nLvl by the Get*BuffID methods; they start empty, so the
    /// level-change step in Start has nothing to delete the first time.
    /// </summary>
    int[] m_szControlBuffID = null;
    int[] m_szEffectBuffID  = null;
    int[] m_szOnBreakBuffID = null;
    int[] m_szOnEndBuffID  = null;
    int[] m_szRepeateBuffID = null;

    /// <summary>
    /// Invoked from End; the controller passes its OnStateEnd here so the finished state leaves its
    /// lists.
    /// </summary>
    private Action<AbnormalState> m_pEndCall;   //结束的回调函数 

    public static AbnormalState  Create(int nStateID, TargetableObjectData pFrom, TargetableObjectData pOwner,
            Action<AbnormalState> pEndCall)
    {
        // Returns null when neither control nor effect duration is positive, because then neither
        // timer would ever start.
        DRCPNAbnormalState pConfig = DRCPNAbnormalState.Get(nStateID);
        if (pConfig.m_nControlTimeLong <= 0 && pConfig.m_nEffectTimeLong <= 0) return null;

        AbnormalState pState = new AbnormalState();     
        pState.m_pCfg        = pConfig;
        pState.m_pFrom       = pFrom;
        pState.m_pOwner      = pOwner;
        pState.m_pEndCall    = pEndCall;
        pState.m_nRepeateTimerID = -1;
        pState.m_nLayer      = 0;
        pState.m_nLvl        = 0;
        pState.m_szControlBuffID = new int[] { };
        pState.m_szEffectBuffID  = new int[] { };
        pState.m_szRepeateBuffID = new int[] {  };

        pState.m_szOnBreakBuffID = new int[] { };
        pState.m_szOnEndBuffID  = new int[] {   };
        return pState;
    }

    /// <summary>
    /// On Break the control and effect timers may still be running, so they are cancelled and their
    /// buffs removed here; on Timer both have already fired and removed their own buffs. The repeat
    /// timer is cancelled in either case, end buffs are granted only when a timer ends, and the
    /// callback runs before the layer count is reset to 0.
    /// </summary>
    private void End(EndFrom nFrom)
    {
        if (nFrom == EndFrom.Break)
        {
            if (m_nControlTimerID != -1)
            {
                m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nControlTimerID);
                BuffMgr.Inst.DelBuff(m_szControlBuffID, m_pOwner, 0);
            }
            if (m_nEffectTimerID != -1)
            {
                m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nEffectTimerID);
                BuffMgr.Inst.DelBuff(m_szEffectBuffID,  m_pOwner, 0);
            }
        }
        if (m_nRepeateTimerID != -1)
        {
            m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nRepeateTimerID);
            BuffMgr.Inst.DelBuff(m_szRepeateBuffID,  m_pOwner, 0);
        }
        if (m_szOnEndBuffID.Length != 0 && nFrom != EndFrom.Break)
        {
            BuffMgr.Inst.AddBuff(m_szOnEndBuffID, m_pOwner, m_pFrom, new int[] { 19, m_pCfg.m_nStateID });
        }

        m_pEndCall(this);
        m_nLayer = 0;
    }

    /// <summary>
    /// 执行强制清除
    /// </summary>
    public void OnClear()
    {
        // Forced clear: cancels any running timer and removes its buffs as a break would, but
        // grants no break or end buffs and never calls the end callback; it only unregisters from
        // the source's created list, so ClearAll empties the owner's lists itself.
        if (m_nControlTimerID != -1)
        {
            m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nControlTimerID);
            BuffMgr.Inst.DelBuff(m_szControlBuffID, m_pOwner, 0);
        }
        if (m_nEffectTimerID != -1)
        {
            m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nEffectTimerID);
            BuffMgr.Inst.DelBuff(m_szEffectBuffID,  m_pOwner, 0);
        }
        if (m_nRepeateTimerID != -1)
        {
            m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nRepeateTimerID);
            BuffMgr.Inst.DelBuff(m_szRepeateBuffID,  m_pOwner, 0);
        }
        m_pFrom.m_pAbnormalStateCtrl.CreateStateEnd(this);
    }

    /// <summary>
    /// 控制计时器的结束回调
    /// </summary>
    public void ControlTimerEnd()
    {
        // The ID is cleared first so the check below sees the control timer as finished. The state
        // ends only once both timers are done: whichever of control and effect fires second calls
        // End, and a timer that was never started already reads -1.
        m_nControlTimerID = -1;
        BuffMgr.Inst.DelBuff(m_szControlBuffID, m_pOwner, 0);
        if (m_nEffectTimerID == -1) End(EndFrom.Timer);
    }

    /// <summary>
    /// 生效效果回调函数
    /// </summary>
    public void EffectTimerEnd()
    {
        // Mirror of ControlTimerEnd for the effect timer and the effect buffs.
        m_nEffectTimerID = -1;
        BuffMgr.Inst.DelBuff(m_szEffectBuffID, m_pOwner, 0);
        if (m_nControlTimerID == -1) End(EndFrom.Timer);
    }

    /// <summary>
    /// 获取这个 AbnormalState 的控制 buffID
    /// </summary>
    /// <returns></returns>
    private int[] GetControlBuffID()
    {
        // Without a per-level table the plain config set is used. Otherwise level n maps to row
        // n-1, and any level past the table uses its last row: with 3 rows, level 2 gives row 1,
        // while levels 3 and 5 both give row 2. The controller's AddState passes a level of 1 or
        // more.
        if (m_pCfg.m_szLvlControlBuffID.Length == 0) return m_pCfg.m_szControlBuffID;
        if (m_nLvl >= m_pCfg.m_szLvlControlBuffID.Length) return m_pCfg.m_szLvlControlBuffID[m_pCfg.m_szLvlControlBuffID.Length - 1];
        return m_pCfg.m_szLvlControlBuffID[m_nLvl - 1];
    }

    /// <summary>
    /// 获取这个 AbnormalState 的生效 buffID
    /// </summary>
    /// <returns></returns>
    private int[] GetEffectBuffID()
    {
        // Same level lookup as GetControlBuffID, over the effect tables.
        if (m_pCfg.m_szLvlEffectBuffID.Length == 0) return m_pCfg.m_szEffectBuffID;
        if (m_nLvl >= m_pCfg.m_szLvlEffectBuffID.Length) return m_pCfg.m_szLvlEffectBuffID[m_pCfg.m_szLvlEffectBuffID.Length - 1];
        return m_pCfg.m_szLvlEffectBuffID[m_nLvl - 1];
    }

    /// <summary>
    /// 获取这个 AbnormalState 的循环 buffID
    /// </summary>
    /// <returns></returns>
    private int[] GetRepeateBuffID()
    {
        // Same level lookup as GetControlBuffID, over the repeat tables.
        if (m_pCfg.m_szLvlRepeateBuffID.Length == 0) return m_pCfg.m_szRepeateBuffID;
        if (m_nLvl >= m_pCfg.m_szLvlRepeateBuffID.Length) return m_pCfg.m_szLvlRepeateBuffID[m_pCfg.m_szLvlRepeateBuffID.Length - 1];
        return m_pCfg.m_szLvlRepeateBuffID[m_nLvl - 1];
    }

    /// <summary>
    /// 获取这个 AbnormalState 的 破坏时的 buffID
    /// </summary>
    /// <returns></returns>
    private int[] GetOnBreakBuffID()
    {
        // Same level lookup as GetControlBuffID, over the break tables.
        if (m_pCfg.m_szLvlOnBreakBuffID.Length == 0) return m_pCfg.m_szOnBreakBuffID;
        if (m_nLvl >= m_pCfg.m_szLvlOnBreakBuffID.Length) return m_pCfg.m_szLvlOnBreakBuffID[m_pCfg.m_szLvlOnBreakBuffID.Length - 1];
        return m_pCfg.m_szLvlOnBreakBuffID[m_nLvl - 1];
    }

    /// <summary>
    /// 获取这个 AbnormalState 的 时间到了时的 buffID
    /// </summary>
    /// <returns></returns>
    private int[] GetOnEndBuffID()
    {
        // Same level lookup as GetControlBuffID, over the end tables.
        if (m_pCfg.m_szLvlOnEndBuffID.Length == 0) return m_pCfg.m_szOnEndBuffID;
        if (m_nLvl >= m_pCfg.m_szLvlOnEndBuffID.Length) return m_pCfg.m_szLvlOnEndBuffID[m_pCfg.m_szLvlOnEndBuffID.Length - 1];
        return m_pCfg.m_szLvlOnEndBuffID[m_nLvl - 1];
    }
}

public partial class AbnormalState
{
    /// <summary>
    /// 开始记时,或者叠加
    /// </summary>
    /// <param name="nExtraLayer">添加层数</param>
    public void Start(int nExtraLayer, int nExtraMaxLayer, int nExtraTimeRate, int nLvl)
    {
        // On a level change the control, effect and repeat buffs granted from the old sets are
        // removed before the sets are reloaded for nLvl; the break and end sets are only reloaded,
        // because they are granted only when the state finishes.
        if (nLvl != m_nLvl)
        {
            if (m_szControlBuffID.Length != 0) BuffMgr.Inst.DelBuff(m_szControlBuffID,  m_pOwner);
            if (m_szEffectBuffID.Length  != 0) BuffMgr.Inst.DelBuff(m_szEffectBuffID,   m_pOwner);
            if (m_szRepeateBuffID.Length != 0) BuffMgr.Inst.DelBuff(m_szRepeateBuffID,  m_pOwner);
            m_nLvl = nLvl;
            m_szControlBuffID = GetControlBuffID();
            m_szEffectBuffID  = GetEffectBuffID();
            m_szRepeateBuffID = GetRepeateBuffID();

            m_szOnBreakBuffID = GetOnBreakBuffID();
            m_szOnEndBuffID  = GetOnEndBuffID();
        }

        // Every Start, including one through Restart, adds one layer and rearms the timers.
        m_nLayer++;
        m_nStartTime = m_pOwner.m_pTargetableObj.m_GamePlay.m_time;
        // The duration grows by nExtraTimeRate in ten-thousandths, using integer milliseconds:
        // 3000 ms at a rate of 5000 gives 3000 + 3000*5000/10000 = 4500 ms. A result of 0 or less
        // starts no control timer.
        int nTime = m_pCfg.m_nControlTimeLong + m_pCfg.m_nControlTimeLong * nExtraTimeRate / 10000;
        if (nTime > 0) m_nControlTimerID = m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.DelayMilliseconds(nTime, ControlTimerEnd);

        // The effect time takes the same extra time rate as the control time.
        int nEffectTime = m_pCfg.m_nEffectTimeLong + m_pCfg.m_nEffectTimeLong * nExtraTimeRate / 10000;
        if (nEffectTime > 0) m_nEffectTimerID  = m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.DelayMilliseconds(nEffectTime, EffectTimerEnd);

        // The repeat loop starts only once per state and fires once right away, then every
        // m_nRepeateTime ms. Later Starts keep the running loop, which reads m_szRepeateBuffID
        // each time and so picks up a reloaded set.
        if(m_nRepeateTimerID == -1 && m_szRepeateBuffID.Length > 0)
        {
            OnRepeate(); //先触发一次
            m_nRepeateTimerID = m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.LoopDelayMilliseconds(m_pCfg.m_nRepeateTime, OnRepeate);
        }

        //添加 BUFF
        BuffMgr.Inst.AddBuff(m_szControlBuffID, m_pOwner, m_pFrom, new int[] { 19, m_pCfg.m_nStateID }, new BufffValue() { m_nAddElementNum = nExtraLayer + m_pCfg.m_nControlLayer });
        // Control buffs (just above) get nExtraLayer plus the config's m_nControlLayer elements,
        // while effect buffs get only nExtraLayer; both carry the state ID in their extra data.
        BuffMgr.Inst.AddBuff(m_szEffectBuffID,  m_pOwner, m_pFrom, new int[] { 19, m_pCfg.m_nStateID }, new BufffValue() { m_nAddElementNum = nExtraLayer });
        // Runs after both buff sets are added, so the source's extra max layer applies to the new
        // buffs.
        OnChangeMaxLayer(nExtraMaxLayer);
    }

    public void OnChangeMaxLayer(int nMaxElement)
    {
        // Skipped for a dead owner; otherwise the new maximum goes to both the control and the
        // effect buff sets.
        if (Fun.IsDeath(m_pOwner)) return;
        SkillManager.OnChanceBuffMaxElement(m_szControlBuffID, nMaxElement, m_pOwner.m_pTargetableObj);
        SkillManager.OnChanceBuffMaxElement(m_szEffectBuffID,  nMaxElement, m_pOwner.m_pTargetableObj);
    }

    /// <summary>
    /// 重新开始计时
    /// </summary>
    /// <returns></returns>
    public bool Restart(TargetableObjectData pFrom, int nExtraLayer, int nExtraMaxLayer, int nExtraTimeRate, int nLvl)
    {
        // If cancelling the old control timer fails, the failure is only logged and the restart
        // goes on; Start overwrites the ID when the new duration is positive.
        if (m_nControlTimerID != -1 && !m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nControlTimerID))
        {
            Fun.LNErr("状态重新计时时，删除老的倒计时失败");
        }
        // The old effect timer goes too, or its callback would end the new effect buffs early.
        if (m_nEffectTimerID != -1)
        {
            m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nEffectTimerID);
            m_nEffectTimerID = -1;
        }

        // The latest source replaces the old one for all later buff grants.
        m_pFrom = pFrom;
        Start(nExtraLayer, nExtraMaxLayer, nExtraTimeRate, nLvl);
        // Always reports success; the controller's AddState returns this value directly.
        return true;
    }

    public void OnRepeate()
    {
        // Grants one round of repeat buffs; Start calls it once directly, and then the loop timer
        // calls it.
        BuffMgr.Inst.AddBuff(m_szRepeateBuffID,  m_pOwner, m_pFrom, new int[] { 19, m_pCfg.m_nStateID });
    }

    /// <summary>
    /// 其他地方让主动结束
    /// </summary>
    public void Break(bool bAddBreakBuff = true)
    {
        // The control timer is cancelled before break buffs are granted, and End(Break) then
        // cancels the timers that are still recorded and removes their buffs. Break buffs go only
        // to a living owner and only when bAddBreakBuff is true; ClearAll passes false.
        m_pOwner.m_pTargetableObj.m_GamePlay.m_timer.Cancel(m_nControlTimerID);

        if (!Fun.IsDeath(m_pOwner) & bAddBreakBuff)
        {
            BuffMgr.Inst.AddBuff(m_szOnBreakBuffID, m_pOwner, m_pFrom, new int[] { 19, m_pCfg.m_nStateID });
        }
        End(EndFrom.Break);
    }
}
