/*
 * Behavior-tree condition that picks an attack target for the AI unit and writes it to the shared
 * Target variable, succeeding only when a living target is set. OnStart and OnInitData cache the
 * skill-target query, team data and config, and redo this whenever the tree raises
 * m_CheckTargetChangeState. OnUpdate runs a fixed chain: follow the owner's target for summoned
 * units, commit a staged hate target after its delay, then try fight entry, the periodic timer,
 * current-target death and, for order types 11 and 12, a hate check, each step only if the
 * previous one failed. The hatred-sorting path (OnCheckTarget, OnNewGetTartget) works on the
 * shared TargetList instead.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using System;
using System.Collections.Generic;
using TrueSync;
using UnityEngine;
using JalveDex;
using Random = UnityEngine.Random;

//目标类型检测
[TaskCategory("TheEnd")]
[TaskDescription("获取目标一个攻击目标")]
public class CheckGetTarget : BehaviorBaseConditional
{
    public SharedTargetEntityList TargetList;
    public SharedEntity Target;
    public SharedBool IsTurretAttack;
    /// <summary>
    /// Scratch list rebuilt by OnNewListSort and read by OnNewGetTartget; it holds only targets
    /// that passed CheckTargetIsCanAttack.
    /// </summary>
    List<TargetInfo> m_szList = new List<TargetInfo>();
    RaycastHit hit = new RaycastHit();
    float currentDistance = 0f;
    /// <summary>
    /// This and fAimDistanceSqr are refreshed on each OnStart and compared against
    /// Vector3.SqrMagnitude values; targets nearer than this minimum form a dead zone in
    /// OnNewGetTartget.
    /// </summary>
    float fAttackMinDisSqr = 0f;
    AITeamData m_pTeam;
    float fAimDistanceSqr = 0; //瞄准距离
    TargetableObj m_pLeader = null;
    int nTargetChangeState = 0;
    int m_nCheckTargetLockID = 0;
    TaskStatus status = TaskStatus.Failure;
    bool isInitData = false;
    /// <summary>
    /// AI state seen at the end of the previous OnUpdate; CheckEnterFight compares it with the
    /// current state so the Free-to-Fight edge is caught once.
    /// </summary>
    AI_State m_nLastState = AI_State.Free;
    int m_nskilltargetID = 0;
    SkillTagFrom m_pTagFrom;
    GamePlay m_gamePlay;
    DRCPNSkillTarget m_pTargetConfig;
    /// <summary>
    /// Game times of the last timed re-pick and the last hate change; OnInitData zeroes both, so
    /// the first interval check after a reset passes as soon as m_gamePlay.m_time exceeds the
    /// interval.
    /// </summary>
    float m_LastChangeTime = 0;
    float m_LastChangeTimeByHate = 0;
    /// <summary>
    /// Target staged by OnCheckHate; OnUpdate assigns it to Target only after the hate-change delay
    /// has passed.
    /// </summary>
    TargetableObj m_tempHateTarget = null;
    /// <summary>
    /// Set by OnNewGetTartget to the shared TargetList itself, so removals made while sorting also
    /// shrink that list.
    /// </summary>
    List<TargetableObj> szHatredTargGet; //仇恨列表

    /// <summary>
    /// Rebinds AITree when it is missing or destroyed, and reinitialises cached data on that rebind
    /// or when the tree flags a target-change state; the flag is cleared here so OnUpdate does not
    /// reinitialise a second time.
    /// </summary>
    public override void OnStart()
    {
        if (AiInfo == null) return;
        if (m_AiInfo == null) return;
        if (Fun.IsDestroy(m_AiInfo.m_pMe)) return;

        isInitData = false;
        if (AITree == null || Fun.IsDestroy(AITree.pMe))
        {
            AITree = m_AiInfo.m_pMe.AITree;
            isInitData = true;
        }
        if (AITree.m_CheckTargetChangeState)
        {
            isInitData = true;
            AITree.m_CheckTargetChangeState = false;
        }
        if (isInitData)
        {
            OnInitData();

        }
        status = TaskStatus.Failure;
        fAttackMinDisSqr = Fun.GetDisSqr(m_AiInfo.m_BaseData.m_fAttackMinDis);
        fAimDistanceSqr = Fun.GetDisSqr(m_AiInfo.m_BaseData.m_fAimDistance);
    }

    /// <summary>
    /// Must run before GetTargetList, which passes m_pTagFrom and m_nskilltargetID to the
    /// skill-target manager; resetting m_nLastState to Free lets the next Free-to-Fight transition
    /// count as entering a fight.
    /// </summary>
    void OnInitData()
    {
        m_nLastState = AI_State.Free;
        m_nskilltargetID = m_AiInfo.AIData.m_nSkillTargetId;
        m_pTagFrom = new SkillTagFrom();
        m_pTagFrom.SetData(m_AiInfo.m_pMe, null);
        m_gamePlay = m_AiInfo.m_pMe.m_GamePlay;
        m_pTeam = m_aiManager.OnGetTeamData(m_AiInfo.m_nTeamId);
        m_pTargetConfig = DRCPNSkillTarget.GetConfig(m_nskilltargetID);
        m_LastChangeTimeByHate = 0;
        m_LastChangeTime = 0;
    }

    //返回完成的数据
    public override TaskStatus OnUpdate()
    {
        if (m_AiInfo == null)
            return TaskStatus.Failure;
        // The flag can be raised between updates, so it is checked here as well as in OnStart.
        if (AITree.m_CheckTargetChangeState)
        {
            OnInitData();
            AITree.m_CheckTargetChangeState = false;
        }

        if (Fun.IsDestroy(m_AiInfo.m_pMe)) return TaskStatus.Failure;

        if (BattleCtrl.checkIfDead(m_AiInfo.m_pMe)) return TaskStatus.Failure;


        TargetableObjectData target_data = m_AiInfo.m_pMe.m_TargetableObjectData;
        // A summoned unit with m_bFollowOwnerTarget copies whatever its owner's tree currently
        // targets and skips every other selection step.
        if (target_data != null && target_data.m_nIsCall == 1 && target_data.m_bFollowOwnerTarget)
        {
            TargetableObjectData ownerData = m_AiInfo.m_pMe.m_TargetableObjectData.m_pOwnerData;

            if (Fun.IsDeath(ownerData)) return TaskStatus.Failure;

            TargetableObj target = ownerData.m_pTargetableObj.AITree.GetTargetEntity();

            if (BattleCtrl.checkIfDead(target)) return TaskStatus.Failure;

            return GetTargtResult(target);
        }

        if (m_tempHateTarget != null)
        {
            // Commits a staged hate target once the delay since staging has passed; the config
            // value is in thousandths, so 500 waits 0.5 of m_gamePlay.m_time. Recording the commit
            // time also delays the next OnCheckHate by its own interval.
            if ((m_gamePlay.m_time - m_LastChangeTimeByHate) > (m_AiInfo.m_CfgHatredData.m_nChangeTargeByHateOt * 0.001f))
            {
                Target.Value = m_tempHateTarget;
                m_tempHateTarget = null;
                m_LastChangeTimeByHate = m_gamePlay.m_time;
                return TaskStatus.Success;
            }
        }

        //进入战斗
        status = OnEnterFight();

        //检查时间
        if (status == TaskStatus.Failure)
        {
            status = OnTimer();
        }

        //检查目标死亡
        if (status == TaskStatus.Failure)
        {
            status = OnTargetDeath();
        }

        //检查仇恨
        if (status == TaskStatus.Failure)
        {
            // Only skill-target order types 11 and 12 use hate switching; with no config the order
            // type is treated as 0 and the check is skipped.
            switch (m_pTargetConfig != null ? m_pTargetConfig.m_nOrderType : 0)
            {
                case 11:
                case 12:
                    status = OnCheckHate();
                    break;
            }
        }

        // Stored after all steps so the fight-entry edge fires on exactly one update.
        m_nLastState = m_AiInfo.m_nState;

        return status;
    }

    private TaskStatus OnEnterFight()
    {
        if (CheckEnterFight())
        {
            return OnGetTarget();
        }

        return TaskStatus.Failure;
    }

    TaskStatus OnTimer()
    {
        // While Free the timer is zeroed, so after entering a fight the first interval check
        // passes once game time exceeds the interval, e.g. a 2000 config needs m_time above 2.0.
        if (m_AiInfo.m_nState == AI_State.Free)
        {
            m_LastChangeTime = 0;
            return TaskStatus.Failure;
        }

        // Re-picks every m_nChangeTargetTIme thousandths of game time; the stamp is updated even
        // if OnGetTarget then finds no living target.
        if (m_gamePlay.m_time - m_LastChangeTime > (m_AiInfo.m_CfgHatredData.m_nChangeTargetTIme * 0.001f))
        {
            m_LastChangeTime = m_gamePlay.m_time;

            return OnGetTarget();
        }

        return TaskStatus.Failure;
    }

    TaskStatus OnTargetDeath()
    {
        if (BattleCtrl.checkIfDead(Target.Value) == false)
        {
            return TaskStatus.Failure;
        }

        return OnGetTarget();
    }

    private TaskStatus OnCheckHate()
    {
        // Always returns Failure: a different living first entry is only staged in
        // m_tempHateTarget and committed by a later OnUpdate. The stamp is set before the query,
        // so an empty or all-dead list still waits a full interval.
        if ((m_gamePlay.m_time - m_LastChangeTimeByHate) > (m_AiInfo.m_CfgHatredData.m_nChangeTargetTImeByHate * 0.001f))
        {
            TargetableObj obj = null;
            m_LastChangeTimeByHate = m_gamePlay.m_time;
            List<TargetableObj> list = GetTargetList();
            if (list.Count > 0)
            {
                foreach (var t in list)
                {
                    if (BattleCtrl.checkIfDead(t) == false)
                    {
                        obj = t;
                        break;
                    }
                }
            }

            if (obj == null)
            {
                return TaskStatus.Failure;
            }

            if (Target.Value != obj)
            {
                m_tempHateTarget = obj;
            }
        }

        return TaskStatus.Failure;
    }

    private bool CheckEnterFight()
    {
        return m_nLastState == AI_State.Free && m_AiInfo.m_nState == AI_State.Fight;
    }

    TaskStatus OnGetTarget()
    {
        // Takes the first living entry in the order the skill-target manager returns; this local
        // shadows the szHatredTargGet field, which is left untouched.
        List<TargetableObj> szHatredTargGet = GetTargetList();

        if (szHatredTargGet.Count > 0)
        {
            foreach (var one in szHatredTargGet)
            {
                if (BattleCtrl.checkIfDead(one) == false)
                {
                    return GetTargtResult(one);
                }
            }
        }

        return TaskStatus.Failure;
    }

    List<TargetableObj> GetTargetList()
    {
        List<TargetableObj> list = m_AiInfo.m_pMe.m_GamePlay.m_skillTargetMgr.GetTag(m_pTagFrom, m_nskilltargetID);
        return list;
    }



    //选择攻击目标
    public TaskStatus OnCheckTarget()
    {
        // enemyToShoot starts null, so whether the change-state branch runs depends on how
        // BattleCtrl.checkIfDead treats null.
        TargetableObj enemyToShoot = null;

        if (Fun.IsDestroy(m_AiInfo.m_pMe)) return TaskStatus.Failure;

        if (BattleCtrl.checkIfDead(m_AiInfo.m_pMe)) return TaskStatus.Failure;

        if (TargetList.Value.Count <= 0) return TaskStatus.Failure;

        if (BattleCtrl.checkIfDead(enemyToShoot))
        {
            // A result of 1 re-picks from the hatred-sorted list; otherwise the current Target is
            // kept and revalidated by GetTargtResult.
            nTargetChangeState = TargetChangeState(Target.Value);

            if (nTargetChangeState == 1)
            {
                enemyToShoot = OnNewGetTartget();
            }
            else
                enemyToShoot = Target.Value;
        }

        return GetTargtResult(enemyToShoot);
    }

    public TaskStatus GetTargtResult(TargetableObj enemyToShoot)
    {

        // The change-target reason is cleared even when the target turns out dead, so a pending
        // DoSkill or NotHaveAttackPosition request is consumed by any call.
        m_AiInfo.m_nChangeTargetType = ChangeTargetType.None;

        if (BattleCtrl.checkIfDead(enemyToShoot))
        {
            return TaskStatus.Failure;
        }
        else
        {
            Target.Value = enemyToShoot;
            return TaskStatus.Success;
        }
    }

    TargetableObj GetLeaderTarget()
    {

        // Returns the current target of the unit this AI follows and caches that leader in
        // m_pLeader; returns null when there is no follow tag or the leader is destroyed.
        TargetableObj enemyToShoot = null;

        if (Fun.IsDestroy(m_AiInfo.m_pMe)) return null;


        if (m_AiInfo.m_pMe.m_TargetableObjectData.m_pAIFollowTag == null) return null;

        m_pLeader = m_AiInfo.m_pMe.m_TargetableObjectData.m_pAIFollowTag.m_pTargetableObj;

        if (Fun.IsDestroy(m_pLeader)) return null;

        enemyToShoot = m_pLeader.AITree.GetTargetEntity();

        return enemyToShoot;
    }

    //根据优先类型 从新检测 目标
    public List<TargetableObj> OnGetTartget()
    {
        CheckTargetType nType = CheckTargetType.Default;

        // Returns the shared list itself, not a copy, so callers' removals change
        // TargetList.Value. A single dead entry is removed and null returned; dead entries in
        // longer lists are left for CheckTargetIsCanAttack.
        List<TargetableObj> szTargetList = this.TargetList.Value;

        if (szTargetList.Count == 1)
        {
            if (BattleCtrl.checkIfDead(szTargetList[0]))
            {
                szTargetList.RemoveAt(0);
                return null;
            }
        }
        return szTargetList;
    }
    List<TargetableObj> OnGetTargetSort(List<TargetableObj> TargetList, CheckTargetType nConditionType)
    {
        // Keeps every attackable target tied for the smallest value: squared distance for Default,
        // HP for MinHp. E.g. squared distances 25, 9, 9 leave the two at 9. The start value
        // 10000*10000 is an int product that fits in int; values at or above it are never picked.
        int i = 0;
        float fDis = (10000 * 10000);
        float fValue = 0f;
        List<TargetableObj> szList = new List<TargetableObj>();

        // Any other condition type is treated as a config error: it is logged and answered with an
        // empty list.
        if ((nConditionType != CheckTargetType.MinHp) && (nConditionType != CheckTargetType.Default))
        {
            AIFun.LogError("策划配表填错了，AIId==" + m_AiInfo.AIData.m_nKey.ToString() + "==目标检测类型=" + nConditionType.ToString());
            return szList;
        }

        // Walks backwards because the check may remove index i; earlier indices stay valid.
        i = TargetList.Count - 1;
        while (i >= 0)
        {
            if (CheckTargetIsCanAttack(ref TargetList, i) == false)
            {
            }
            else
            {
                if (nConditionType == CheckTargetType.Default)
                {

                    fValue = Vector3.SqrMagnitude(TargetList[i].transform.position - transform.position);


                }
                else
                {
                    fValue = TargetList[i].m_TargetableObjectData.m_pAttr.m_nHp;
                }
                if (fValue < fDis)
                {
                    fDis = fValue;
                    szList.Clear();
                    szList.Add(TargetList[i]);
                }
                else if (fValue == fDis)
                {
                    szList.Add(TargetList[i]);
                }
            }
            i -= 1;
        }


        // When nothing qualifies, whatever remains of the input list is returned unfiltered.
        if (szList.Count == 0)
        {
            szList.AddRange(TargetList);
        }
        return szList;
    }

    int CheckTargetIsCanAttack(TargetableObj targetable, int nCheckType = 0)
    {

        // Returns -1 for a target to drop (dead, not an AI target, no last position known to the
        // team), -2 for one to skip for now (zero hate, outside the fight area, refused by the
        // manager for this lock id), and 1 when attackable.
        if (BattleCtrl.checkIfDead(targetable))
        {
            return -1;
        }

        if (m_aiManager.IsAiTarget(targetable) == false)
        {
            return -1;
        }

        if (m_pTeam.GetTargetLastPos(targetable.m_TargetableObjectData.m_nLockId) == Vector3.zero)
        {
            return -1;
        }

        if (m_AiInfo.m_pHatredList.GetHateValue(targetable.m_TargetableObjectData.m_nLockId) == 0)
        {
            return -2;
        }

        //检测是不是进入战斗区域
        if (m_AiInfo.IsWithOutFightArea(targetable.transform.position, false, true))
        {
            return -2;
        }

        if (m_aiManager.CheckTargetIsAttack(targetable.m_TargetableObjectData.m_nLockId, m_nCheckTargetLockID) == false)
        {
            return -2;
        }

        if (nCheckType == 1)
        {
            return 1;
        }

        return 1;
    }

    bool CheckTargetIsCanAttack(ref List<TargetableObj> TargetList, int i)
    {
        // Only -1 resets the target's hate entry and removes it from the list passed in; -2 leaves
        // it in place for later updates.
        int nResult = CheckTargetIsCanAttack(TargetList[i], 0);

        if (nResult < 0)
        {
            if (nResult == -1)
            {
                m_AiInfo.m_pHatredList.OnReset(TargetList[i].m_TargetableObjectData.m_nLockId);
                TargetList.RemoveAt(i);
            }
            return false;
        }

        return true;
    }

    //仇恨新排序
    public void OnNewListSort()
    {
        int i = 0;
        float fDis;
        float m_nValue = 0;

        // Cleared first, so every early return leaves m_szList empty and OnNewGetTartget falls
        // back to the current Target.
        m_szList.Clear();

        if (m_AiInfo.m_pMe.AITree == null) return;

        if (szHatredTargGet == null || szHatredTargGet.Count < 1)
        {
            return;
        }

        i = szHatredTargGet.Count - 1;
        while (i >= 0)
        {
            if (CheckTargetIsCanAttack(ref szHatredTargGet, i) == false)
            {
            }
            else
            {
                // Stores squared distance and hate value for each attackable target so the sort
                // needs no further lookups.
                fDis = Vector3.SqrMagnitude(szHatredTargGet[i].transform.position - transform.position);

                m_nValue = m_AiInfo.m_pHatredList.GetHateValue(szHatredTargGet[i].m_TargetableObjectData.m_nLockId);

                {
                    m_szList.Add(new TargetInfo(szHatredTargGet[i], fDis, m_nValue));
                }
            }
            i -= 1;
        }

        if (m_szList.Count <= 1)
        {
            return;
        }

        // Sorted by hate descending, then squared distance ascending.
        m_szList.Sort(new TargetablComparerDis());
    }

    //根据自己是非鱼法力 将目标选出来
    public TargetableObj OnNewGetTartget()
    {
        int i = 0;
        TargetableObj enemyToShoot = null;

        // Refreshed from the shared list; a null result is handled by OnNewListSort.
        szHatredTargGet = OnGetTartget();

        OnNewListSort();

        IsTurretAttack.Value = false;

        // Takes the highest-ranked living target whose squared distance lies between
        // fAttackMinDisSqr and fAimDistanceSqr, while out-of-band entries set the top-ranked entry
        // as fallback. E.g. with min 4, aim 400 and sorted distances 900, 1, 100, the first two
        // fall back to entry 0 and the third is chosen.
        for (i = 0; i < m_szList.Count; i++)
        {
            if (BattleCtrl.checkIfDead(m_szList[i].m_pTarget))
            {
                continue;
            }

            // 如果大于仇恨范围
            if (m_szList[i].distance > fAimDistanceSqr)
            {
                enemyToShoot = m_szList[0].m_pTarget;
                continue;
            }
            else
            {
                // 如果小于最小范围
                if (m_szList[i].distance < fAttackMinDisSqr)//死区
                {
                    enemyToShoot = m_szList[0].m_pTarget;
                    continue;
                }
                else
                {
                    enemyToShoot = m_szList[i].m_pTarget;
                    break;
                }
            }
        }

        // If the pick fails Fun.IsDestroy, the current Target is kept when it still exists, else
        // the top-ranked entry is used when there is one.
        if (Fun.IsDestroy(enemyToShoot))
        {
            if (!Fun.IsDestroy(Target.Value))
                enemyToShoot = Target.Value;
            else
            {
                if (m_szList.Count > 0)
                {
                    enemyToShoot = m_szList[0].m_pTarget;
                }
            }
        }

        return enemyToShoot;
    }


    //根据当前目标是否存活，攻击距离，是不是在守护范围，来判断目标是否能改变
    //返回==1==表示改变
    public int TargetChangeState(TargetableObj pTarget)
    {
        float height = 0f;
        // Only death or a DoSkill or NotHaveAttackPosition request returns 1; GetTargtResult
        // clears that request, so each request triggers one change.
        if (BattleCtrl.checkIfDead(pTarget))
        {
            return 1;
        }

        if (m_AiInfo.m_nChangeTargetType == ChangeTargetType.DoSkill || m_AiInfo.m_nChangeTargetType == ChangeTargetType.NotHaveAttackPosition)
        {
            return 1;
        }
        return 0;
    }
}


/// <summary>
/// Orders by hate first, highest first, with squared distance, nearest first, only breaking ties:
/// (hate 80, 400), (50, 25), (50, 100) sort in that order.
/// </summary>
public class TargetablComparerDis : IComparer<TargetInfo>//定义比较类型，将距离从小到大排序
{
    public int Compare(TargetInfo x, TargetInfo y)
    {
        int result = 0;

        result = y.m_nValue.CompareTo(x.m_nValue); //仇恨排序，从大到小
        if (result == 0)
            result = x.distance.CompareTo(y.distance);   //距离排序，从小到大

        return result;
    }
}

/// <summary>
/// Snapshot taken at sort time; the constructor dereferences pTarget to copy its lock id, so it
/// needs a non-null target.
/// </summary>
public class TargetInfo
{
    public TargetableObj m_pTarget;
    public float distance;
    public float m_nValue;
    public int nLockId;

    public TargetInfo(TargetableObj pTarget, float fDis, float vValue)
    {
        m_pTarget = pTarget;
        distance = fDis;
        m_nValue = vValue;
        nLockId = pTarget.m_TargetableObjectData.m_nLockId;
    }
}
