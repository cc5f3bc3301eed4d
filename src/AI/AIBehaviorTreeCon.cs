using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using JalveDex;
using UnityEngine;

/// <summary>
/// The AI of one unit: holds its AIInfo, loads its behaviour tree (AIBehaviorTreeLoadMgr) and feeds it the shared
/// variables (AiInfo, TargetList: the team's targets, Target), steers its movement, and each frame drops dead
/// targets, chooses a skill when the target is in reach and turns the unit towards where it must face.
/// </summary>
public class AIBehaviorTreeCon : MonoBehaviour
{
    public TargetableObj pMe;
    public AIInfo Aiinfo;
    public AIActionBaseCon AiAction;
    public LockStepAgentMovement LockStepAgent;
    public AgentLinkMover AgentLink;
    public Transform pEye;
    public AITeamData m_pTeam;
    public MoveControlManager moveControlMgr = new MoveControlManager();
    public AIBehaviorTreeLoadMgr m_pLoadMgr = new AIBehaviorTreeLoadMgr();
    public int m_nMonseterID;
    public Dictionary<int, int> m_AIUseSkillDict = new Dictionary<int, int>();

    /// <summary>
    /// Set to make CheckGetTarget read its data again; m_SkillChangeState marks a skill ended outside the tree.
    /// </summary>
    public bool m_CheckTargetChangeState;
    public bool m_SkillChangeState;

    BehaviorTree m_BT;
    SharedEntity m_pTarget;
    bool m_bPauseAI, m_bPauseSkillSelection;
    readonly HashSet<int> m_szMovePauseLock = new HashSet<int>();
    bool m_bToward;
    Vector3 m_vTowardPos;
    float m_fTowardSpeed;
    AiData.AiMoveState m_nMoveState;

    /// <summary>
    /// Makes the unit an AI of the row pAIData in team nTeamId, patrolling the PatrolPath row nPatrolPathId (0: none),
    /// and starts loading its tree.
    /// </summary>
    public void OnInit(TargetableObj pOwner, DRCPNAI pAIData, int nTeamId, int nPatrolPathId = 0, int nHatredCfgId = 1)
    {
        pMe = pOwner;
        AiAction = GetComponent<AIActionBaseCon>() ?? gameObject.AddComponent<AIActionBaseCon>();
        LockStepAgent = GetComponent<LockStepAgentMovement>() ?? gameObject.AddComponent<LockStepAgentMovement>();
        AgentLink = GetComponent<AgentLinkMover>();
        if (pEye == null) pEye = transform;
        GamePlay gamePlay = pMe.m_GamePlay ?? GamePlay.GetOwner(gameObject);
        int nLockId = pMe.m_TargetableObjectData.m_nLockId;
        Aiinfo = new AIInfo(pMe, pAIData, nTeamId, nLockId, nHatredCfgId);
        Aiinfo.m_pHatredList = gamePlay.m_hatredListMgr.OnGetHatredDataList(pMe, nLockId, false);
        m_pTeam = gamePlay.m_aiManager.OnGetTeamData(nTeamId);
        if (nPatrolPathId != 0 && DRCPNPatrolPath.m_szDict.TryGetValue(nPatrolPathId, out DRCPNPatrolPath pPath))
            Aiinfo.m_BaseData.OnSetPatrolPath(pPath, gamePlay.m_root);
        LockStepAgent.speed = Aiinfo.m_BaseData.m_fWalkSpeed;
        LockStepAgent.acceleration = Aiinfo.m_BaseData.m_fAcceleration;
        m_pLoadMgr.OnInit(Aiinfo, this, gameObject);
        m_pLoadMgr.OnSyncedStart();
    }

    /// <summary>
    /// The loaded tree: gets the unit's shared variables.
    /// </summary>
    public void OnSetBehaviorData(BehaviorTree bt)
    {
        m_BT = bt;
        // A swapped-in tree runs as the load manager says (freeing the old one switched the behaviour off).
        Aiinfo.m_bEnableBehavior = m_pLoadMgr.BT_Enabled;
        bt.SetVariable("AiInfo", (SharedAIInfoData)Aiinfo);
        bt.SetVariable("TargetList", (SharedTargetEntityList)m_pTeam.GetTargetList());
        m_pTarget = bt.GetVariable("Target") as SharedEntity;
        if (m_pTarget == null)
        {
            m_pTarget = new SharedEntity();
            bt.SetVariable("Target", m_pTarget);
        }
        if (m_bPauseAI) bt.DisableBehavior(true);
    }

    public TargetableObj GetTargetEntity()
    {
        return m_pTarget?.Value;
    }

    /// <summary>
    /// Changes the unit's AI row (a boss phase): a row naming another tree swaps the tree.
    /// </summary>
    public void OnChangeAI(int nAIId, AIAttackType nAttackType)
    {
        DRCPNAI pAIData = DRCPNAI.GetConfig(nAIId);
        if (pAIData == null)
        {
            Debug.LogError("OnChangeAI: no AI row " + nAIId);
            return;
        }
        Aiinfo.AIData = pAIData;
        Aiinfo.m_BaseData.OnSetAIData(pAIData);
        Aiinfo.m_pSelectSkill = null;
        m_CheckTargetChangeState = true;
        m_pLoadMgr.OnChangeAI(Aiinfo);
    }

    public void OnSetMonsterAIData(DRCPNMonster pMonster, DRCPNAI pAIData, Dictionary<int, int> szUseSkill)
    {
        if (pMonster != null) m_nMonseterID = pMonster.m_nMonsterID;
        if (pAIData != null)
        {
            Aiinfo.AIData = pAIData;
            Aiinfo.m_BaseData.OnSetAIData(pAIData);
        }
        m_AIUseSkillDict = szUseSkill ?? new Dictionary<int, int>();
        m_CheckTargetChangeState = true;
    }

    /// <summary>
    /// Puts the target on the team's list and adds its threat of type nType; the unit enters the fight.
    /// </summary>
    public void AddTarTeamList(TargetableObj pTarget, HatredType nType, TargetableObj pFrom, object pParam)
    {
        if (TrueSync.BattleCtrl.checkIfDead(pTarget)) return;
        m_pTeam.OnAddTarget(pTarget);
        int nHate = Aiinfo.m_CfgHatredData.GetHatredValue(nType);
        Aiinfo.m_pHatredList.OnUpdate(pTarget, Mathf.Max(1, nHate));
        Aiinfo.IsCanEnterFight = true;
        Aiinfo.OnChangeState(AI_State.Fight);
    }

    /// <summary>
    /// Stops or resumes the tree (and, with bStopMove, the unit's movement).
    /// </summary>
    public void pauseAI(bool bPause, bool bStopMove, bool bResetTree = false)
    {
        m_bPauseAI = bPause;
        if (bPause && bStopMove) OnStop();
        if (m_BT == null) return;
        if (bPause) m_BT.DisableBehavior(!bResetTree);
        else m_BT.EnableBehavior();
    }

    public void PauseSkillSelection(bool bPause)
    {
        m_bPauseSkillSelection = bPause;
    }

    /// <summary>
    /// A lock holding the unit still (a jump, a pull): the agent moves again once every lock is off.
    /// </summary>
    public void SetMovePauseLock(int nLockId, bool bLock, bool bStop)
    {
        if (bLock) m_szMovePauseLock.Add(nLockId);
        else m_szMovePauseLock.Remove(nLockId);
        if (LockStepAgent == null) return;
        LockStepAgent.IsPause = m_szMovePauseLock.Count > 0;
        if (bStop) LockStepAgent.OnStop();
    }

    public bool IsStopMove()
    {
        return m_bPauseAI || !Aiinfo.IsCanMove() || (LockStepAgent != null && LockStepAgent.IsPause);
    }

    /// <summary>
    /// Whether the target stands inside the attack reach, so the unit stops to attack instead of chasing.
    /// </summary>
    public bool IsCanMeleeAttack
    {
        get
        {
            TargetableObj pTarget = GetTargetEntity();
            if (TrueSync.BattleCtrl.checkIfDead(pTarget)) return false;
            Vector3 vTo = pTarget.transform.position - transform.position;
            vTo.y = 0f;
            // The slack Seek's attack position allows, so a unit stopped there counts as in reach.
            return vTo.sqrMagnitude <= Fun.GetDisSqr(Aiinfo.m_BaseData.m_fAttackMaxDis) + 0.05f;
        }
    }

    /// <summary>
    /// A move not steered by the tree (a skill's move) is running.
    /// </summary>
    public bool IsSpecialRunIng()
    {
        return !moveControlMgr.CanAIWrite();
    }

    public void OnSetTowardState(bool bToward, Vector3 vPos, float fAngularSpeed)
    {
        m_bToward = bToward;
        m_vTowardPos = vPos;
        m_fTowardSpeed = fAngularSpeed;
    }

    /// <summary>
    /// Sets the agent's speed for walking or running.
    /// </summary>
    public void OnAinMove(AiData.AiMoveState nState, LockStepAgentMovement agent, bool bForce = false)
    {
        m_nMoveState = nState;
        if (agent == null) return;
        agent.speed = nState == AiData.AiMoveState.eMove_Run ? Aiinfo.m_BaseData.m_fRunSpeed : Aiinfo.m_BaseData.m_fWalkSpeed;
    }

    public void OnAinMove(int nState, LockStepAgentMovement agent, bool bForce = false)
    {
        OnAinMove(nState <= 1 ? AiData.AiMoveState.eMove_Walk : AiData.AiMoveState.eMove_Run, agent, bForce);
    }

    public void OnEndMoveAction()
    {
        m_nMoveState = AiData.AiMoveState.eMove_None;
    }

    public void OnStop()
    {
        m_nMoveState = AiData.AiMoveState.eMove_None;
        LockStepAgent?.OnStop();
    }

    void Update()
    {
        if (Aiinfo == null || Fun.IsDestroy(pMe)) return;
        m_pTeam.OnRemoveDead();
        if (!m_bPauseAI && !m_bPauseSkillSelection && Aiinfo.m_nState == AI_State.Fight)
            Aiinfo.m_BattleData.OnSelectSkill(GetTargetEntity());
        if (m_bToward)
        {
            Vector3 vDir = m_vTowardPos - transform.position;
            vDir.y = 0f;
            if (vDir.sqrMagnitude > 1e-6f)
            {
                Quaternion qTo = Quaternion.LookRotation(vDir);
                float fAngle = Quaternion.Angle(transform.rotation, qTo);
                float fStep = m_fTowardSpeed > 0f ? m_fTowardSpeed * Time.deltaTime : 360f;
                transform.rotation = Quaternion.Slerp(transform.rotation, qTo, fAngle <= 0f ? 1f : Mathf.Min(1f, fStep / fAngle));
            }
        }
    }

    void OnDestroy()
    {
        // A room already gone has no AI manager to give the tree back to.
        if (GamePlay.GetOwner(gameObject) != null) m_pLoadMgr.OnFreeExtBt();
    }
}
