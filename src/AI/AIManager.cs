using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using JalveDex;
using UnityEngine;
using UnityEngine.AI;
using YooAsset;

/// <summary>
/// The AI side of one game: its teams, the units AI may target, the behaviour trees (read from
/// Data/BehaviorTree/&lt;name&gt;.json, a fresh set of tasks for each unit) and the NavMesh questions the tasks ask.
/// </summary>
public class AIManager
{
    public const string BehaviorTreeFolder = "BehaviorTree/";

    GamePlay m_gamePlay;
    readonly Dictionary<int, AITeamData> m_szTeam = new Dictionary<int, AITeamData>();
    readonly List<TargetableObj> m_szAiTarget = new List<TargetableObj>();
    readonly Dictionary<string, string> m_szTreeJson = new Dictionary<string, string>();
    readonly Dictionary<string, int> m_szTreeUse = new Dictionary<string, int>();

    public AIManager(GamePlay gamePlay)
    {
        m_gamePlay = gamePlay;
    }

    public AITeamData OnGetTeamData(int nTeamId)
    {
        if (!m_szTeam.TryGetValue(nTeamId, out AITeamData pTeam))
        {
            pTeam = new AITeamData(nTeamId);
            m_szTeam.Add(nTeamId, pTeam);
        }
        return pTeam;
    }

    public void OnTeamRemoveEnemy(int nTeamId, TargetableObj pTarget, int nType)
    {
        if (m_szTeam.TryGetValue(nTeamId, out AITeamData pTeam))
            pTeam.OnRemoveTarget(pTarget);
    }

    /// <summary>
    /// The units AI may see and attack: every unit of the room (TargetableObj.GetAll) and those added here.
    /// </summary>
    public void OnAddAiTarget(TargetableObj pTarget)
    {
        if (pTarget != null && !m_szAiTarget.Contains(pTarget)) m_szAiTarget.Add(pTarget);
    }

    public void OnRemoveAiTarget(TargetableObj pTarget)
    {
        m_szAiTarget.Remove(pTarget);
        foreach (AITeamData pTeam in m_szTeam.Values) pTeam.OnRemoveTarget(pTarget);
    }

    public List<TargetableObj> GetAllAiTarget()
    {
        m_szAiTarget.RemoveAll(t => Fun.IsDestroy(t));
        var szAll = new List<TargetableObj>(m_szAiTarget);
        if (m_gamePlay != null)
            foreach (TargetableObj pObj in TargetableObj.GetAll(m_gamePlay))
                if (!szAll.Contains(pObj)) szAll.Add(pObj);
        return szAll;
    }

    public bool IsAiTarget(TargetableObj pTarget)
    {
        if (Fun.IsDestroy(pTarget)) return false;
        return m_szAiTarget.Contains(pTarget) || (m_gamePlay != null && pTarget.m_GamePlay == m_gamePlay && pTarget.m_bInitEntityOK);
    }

    /// <summary>
    /// Whether the target may be attacked while nCheckLockId (0: none) is locked on: a locked unit takes only its lock.
    /// </summary>
    public bool CheckTargetIsAttack(int nTargetLockId, int nCheckLockId)
    {
        return nCheckLockId == 0 || nCheckLockId == nTargetLockId;
    }

    /// <summary>
    /// Loads the named tree; each call gives new task instances. onOk(name, BehaviorSource, seconds, null), or
    /// onErr(name, status, message, null) when the tree is missing or wrong.
    /// </summary>
    public void OnGetBehaviorTree(string sName, Action<string, object, float, object> onOk,
        Action<string, LoadResourceStatus, string, object> onErr = null)
    {
        float fStart = Time.realtimeSinceStartup;
        if (!m_szTreeJson.TryGetValue(sName, out string sJson))
        {
            AssetHandle handle = YooAssets.LoadAssetSync<TextAsset>(BehaviorTreeFolder + sName);
            if (!handle.IsValid)
            {
                onErr?.Invoke(sName, LoadResourceStatus.NotExist, "no behaviour tree " + sName, null);
                return;
            }
            sJson = handle.GetAssetObject<TextAsset>().text;
            handle.Release();
            m_szTreeJson[sName] = sJson;
        }
        BehaviorSource source;
        try
        {
            source = BehaviorSource.FromJson(sName, sJson);
        }
        catch (Exception e)
        {
            onErr?.Invoke(sName, LoadResourceStatus.AssetError, e.Message, null);
            return;
        }
        m_szTreeUse.TryGetValue(sName, out int nUse);
        m_szTreeUse[sName] = nUse + 1;
        onOk?.Invoke(sName, source, Time.realtimeSinceStartup - fStart, null);
    }

    /// <summary>
    /// A unit gave its tree back; the tree's text is dropped from the cache when no unit uses it any more.
    /// </summary>
    public void OnFreeBehaviorSource(string sName, BehaviorSource source)
    {
        if (source == null || !m_szTreeUse.TryGetValue(sName, out int nUse)) return;
        if (--nUse > 0)
        {
            m_szTreeUse[sName] = nUse;
            return;
        }
        m_szTreeUse.Remove(sName);
        m_szTreeJson.Remove(sName);
    }

    public Vector3 GetSampleNavMeshPosition(Vector3 vPos, float fDis, int nAreaMask)
    {
        return GetSampleNavMeshPosition(vPos, fDis, nAreaMask, out Vector3 vRet) ? vRet : vPos;
    }

    public bool GetSampleNavMeshPosition(Vector3 vPos, float fDis, int nAreaMask, out Vector3 vRet)
    {
        bool bOk = NavMesh.SamplePosition(vPos, out NavMeshHit hit, fDis, nAreaMask);
        vRet = bOk ? hit.position : vPos;
        return bOk;
    }

    public NavMeshPathStatus CheckNavMeshPathStatus(Vector3 vStart, Vector3 vEnd, int nAreaMask)
    {
        var path = new NavMeshPath();
        if (!NavMesh.CalculatePath(vStart, vEnd, nAreaMask, path)) return NavMeshPathStatus.PathInvalid;
        return path.status;
    }

    /// <summary>
    /// The places around the target the attackers of a team have not taken yet: none until OnGetIdealTargtPosList
    /// fills them.
    /// </summary>
    public List<Vector3> GetAttackPos(int nTargetLockId, Vector3 vTargetPos)
    {
        return null;
    }

    /// <summary>
    /// Eight places on the ring between fMinDis and fMaxDis around the target, on the ground.
    /// </summary>
    public void OnGetIdealTargtPosList(float fMinDis, float fMaxDis, TargetableObj pTarget, GameObject pShoot,
        ref List<Vector3> szPos, float fViewDis)
    {
        if (szPos == null) szPos = new List<Vector3>();
        szPos.Clear();
        if (Fun.IsDestroy(pTarget)) return;
        Vector3 vCenter = pTarget.transform.position;
        float fRadius = (fMinDis + fMaxDis) * 0.5f;
        for (int i = 0; i < 8; i++)
        {
            float fAngle = i * Mathf.PI / 4f;
            Vector3 v = vCenter + new Vector3(Mathf.Cos(fAngle), 0f, Mathf.Sin(fAngle)) * fRadius;
            if (GetSampleNavMeshPosition(v, 2f, NavMesh.AllAreas, out Vector3 vGround)) szPos.Add(vGround);
        }
    }

    /// <summary>
    /// Where summon number nIndex (1 on) stands beside its owner: on a ring of 2 around it, 60 degrees apart.
    /// </summary>
    public bool CallTargetPos(int nIndex, TargetableObjectData pCall, out Vector3 vPos)
    {
        vPos = Vector3.zero;
        TargetableObjectData pOwner = pCall?.m_pOwnerData;
        if (pOwner == null || Fun.IsDestroy(pOwner.m_pTargetableObj)) return false;
        float fAngle = nIndex * Mathf.PI / 3f;
        Vector3 v = pOwner.m_pTargetableObj.transform.position + new Vector3(Mathf.Cos(fAngle), 0f, Mathf.Sin(fAngle)) * 2f;
        return GetSampleNavMeshPosition(v, 2f, NavMesh.AllAreas, out vPos);
    }

    public void OnClear()
    {
        m_szTeam.Clear();
        m_szAiTarget.Clear();
    }
}
