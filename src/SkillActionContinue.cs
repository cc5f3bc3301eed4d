/*
 * Runs a configured list of child skill actions in one of three modes chosen by the action list
 * type. OnStart copies the list, resets the cursor and finish flags, and converts the configured
 * interval to milliseconds. Each OnUpdate waits out that interval, then acts by mode. Type 0 fires
 * the whole list every tick until the sustain time passes. Type 2 starts one child at a time and
 * waits for its end callback, which moves the cursor on. Any other type fires one entry per
 * interval until the list is used up.
 */
using System.Collections.Generic;
using GHGameKit;
using UnityEngine;
using JalveDex;

public class SkillActionContinue : SkillActionBase
{
    /// <summary>
    /// Mode selector: 2 chains children on their end callbacks, 0 repeats the whole list for the
    /// sustain time, and any other value steps through the list one entry per interval.
    /// </summary>
    private int m_nType = 0;
    /// <summary>
    /// Cursor into m_szActionList, used by the stepped mode and the chained mode.
    /// </summary>
    private int m_nIndex;
    private float m_fStartTime;
    private float m_fLastTime;
    private List<int> m_szActionList = new List<int>();
    private int m_nMaxCount = 0;
    private int m_nMinCount = 0;
    private bool isFinish;
    private bool m_bWaitingActionEnd;
    /// <summary>
    /// Interval in milliseconds; OnUpdate multiplies it by 0.001, so 500 means half a second
    /// between fires.
    /// </summary>
    private int m_fIntervalMilSec = 0;
    public override void OnStart(Character pTarget,SkillBase pSkill, DRCPNSkillAction pActionCfg, SActionParam param)
    {
        base.OnStart(pTarget,pSkill, pActionCfg,param);
        m_szActionList.Clear();
        m_nIndex = 0;
        m_nType = 0;
        isFinish = false;
        m_bWaitingActionEnd = false;
        m_fStartTime = gamePlay.m_time;
        // The list is copied, so the per-run cursor never alters the shared config array.
        m_szActionList.AddRange(m_pActionCfg.m_szActionList);
        // With an empty list the type stays 0 and the interval fields keep whatever values they
        // had before.
        if (m_szActionList.Count <= 0)
            return;
        m_nType = m_pActionCfg.m_nActionListType;
        // A far-past timestamp lets the first OnUpdate pass the interval check at once.
        m_fLastTime = -1000f;
        m_fIntervalMilSec = SkillManager.GetSkillIntervalTime(m_pOwner.m_TargetableObjectData, m_pSkill, m_pActionCfg.m_nIntervaltime);
    }

    public override void InitSkillAction(Character pTarget,SkillBase pSkill, DRCPNSkillAction pActionCfg, object pExtData, SkillAction_End skillAction_End,SActionParam param)
    {
        base.InitSkillAction(pTarget,pSkill, pActionCfg, pExtData, skillAction_End,param);

        // Only a config with at least two center-effect entries resolves a position into the
        // shared action parameter.
        if (m_pActionCfg.m_szPosCenterEffect.Length < 2)
            return;
        
        var bTag = GetPos(out var pTagPos);
        if (bTag)
            m_sParam.SetPos(pTagPos);
    }
    protected override bool PlayStartAni(TargetableObj pTag)
    {
        // A start animation is refused for any target that is not alive; IsReadyIng is set only
        // when the base call succeeds.
        if (pTag.m_TargetableObjectData.m_nLifeType != (int)EntityLifeType.E_Live)
            return false;

        var ret = base.PlayStartAni(pTag);
        if (ret)
            IsReadyIng = true;
        
        return ret;
    }

    public override void AinEndEvent(object nAinIndex)
    {
        base.AinEndEvent(nAinIndex);
        // The end of the start animation clears IsReadyIng.
        IsReadyIng = false;
    }
    public override ActionStatus OnUpdate()
    {
        // Example: with a 300 ms interval and a last fire at 2.0 s, every tick before 2.3 s
        // returns Running without acting.
        if (gamePlay.m_time - m_fLastTime < m_fIntervalMilSec * 0.001f)
            return ActionStatus.Running;
        // The chained mode returns before m_fLastTime is written, so it stays at -1000 and the
        // interval check does not delay it.
        if (m_nType==2)
        {
            if (isFinish)
            {
                return ActionStatus.Success;
            }
            if (!m_bWaitingActionEnd)
            {
                DoNextAction();
            }
            return ActionStatus.Running;
        }
        if (m_nType == 0)
        {
            // Sustain time is in milliseconds; until it passes, the whole list is handed to the
            // skill controller again on each allowed tick.
            if (gamePlay.m_time - m_fStartTime >= m_nSustaintime * 0.001f)
            {
                return ActionStatus.Success;
            }
            m_pSkill.m_pSkillCon.DoSkillAction(m_pSkill, m_szActionList.ToArray(), m_sParam, m_nDoFromType);
        }
        else
        {
            // Stepped mode fires entry m_nIndex and advances, so a list of three entries ends on
            // the fourth allowed tick.
            if (m_nIndex >= m_szActionList.Count)
            {
                return ActionStatus.Success;
            }
            m_pSkill.DoAction(m_szActionList[m_nIndex], null, null, m_sParam, m_nDoFromType);
            m_nIndex++;
        }
        m_fLastTime = gamePlay.m_time;
        return ActionStatus.Running;
    }
    private void DoNextAction()
    {
        // Walks forward from the cursor, skipping bad entries, until it starts one valid child or
        // reaches the end.
        while (m_nIndex < m_szActionList.Count)
        {
            var childActionID = m_szActionList[m_nIndex];
            var childActionCfg = SkillManager.GetSkillActionCfg(childActionID, m_pSkill?.m_nSkillId ?? 0);
            if (childActionCfg == null)
            {
                GHLog.Error($"SkillActionContinue child action missing. skillId={m_pSkill?.m_nSkillId}, actionId={m_nActionId}, childActionId={childActionID}. Planner please fix m_szActionList.");
                m_nIndex++;
                continue;
            }
            // An entry naming this same action is skipped, so the chain never restarts itself.
            if (childActionID == m_nActionId)
            {
                GHLog.Error($"SkillActionContinue cannot execute itself. skillId={m_pSkill?.m_nSkillId}, actionId={m_nActionId}. Planner please fix m_szActionList.");
                m_nIndex++;
                continue;
            }
            // The class name must resolve through Type.GetType, or the child is skipped.
            if (string.IsNullOrEmpty(childActionCfg.m_sClassName) || System.Type.GetType(childActionCfg.m_sClassName) == null)
            {
                GHLog.Error($"SkillActionContinue child class missing. skillId={m_pSkill?.m_nSkillId}, actionId={m_nActionId}, childActionId={childActionID}, className={childActionCfg.m_sClassName}. Planner please fix child action config.");
                m_nIndex++;
                continue;
            }
            // The wait flag is set before DoAction. If the end callback runs inside that call, it
            // clears the flag and moves on, and nothing here sets the flag again afterwards.
            m_bWaitingActionEnd = true;
            m_pSkill.DoAction(childActionID, null, OnChildActionEnd, m_sParam, m_nDoFromType);
            return;
        }
        // Reached only once every remaining entry has been started or skipped; the next allowed
        // OnUpdate then returns Success.
        isFinish = true;
    }
    private void OnChildActionEnd(string sActionType, object data, SActionParam param)
    {
        // Each finished child advances the cursor by one, and the next child starts straight from
        // the callback.
        m_nIndex++;
        m_bWaitingActionEnd = false;
        DoNextAction();
    }
}
