/*
 * Loads an AI's behavior tree asset asynchronously, attaches it to the object as a BehaviorTree
 * component and tracks how far loading has got. OnInit must run first; OnSyncedStart or
 * SetMainSyn(true) then asks the owner's AI manager for the tree, unless m_nLifeType is 1. The
 * success callback replaces any existing component and hands it to AiTree. OnChangeAI frees the
 * current source and reloads, but only when no load is pending.
 */
using Google.Protobuf.Collections;
using UnityEngine;
using GHGameKit;
using JalveDex;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;

public class AIBehaviorTreeLoadMgr
{
    BehaviorTree _BT;
    public BehaviorTree m_BT { get { return _BT; } }

    AIBehaviorTreeCon AiTree;
    TargetableObj pMe;
    AIInfo Aiinfo;
    /// <summary>
    /// 0 means nothing requested, 1 a request is pending, 2 finished, including an empty tree name
    /// and a failed load.
    /// </summary>
    int _LoadProgress = 0;
    bool _BT_Enabled = true;
    BehaviorSource GameObjectExtBt;
    GameObject gameObject;
    string m_sBehaviorTree;
    public AIWayPointPatrol patrol;

    /// <summary>
    /// 初始化AI行为树
    /// </summary>
    public void OnInit(AIInfo aIInfo, AIBehaviorTreeCon aIBehavior, GameObject pObj)
    {
        gameObject = pObj;
        AiTree = aIBehavior;
        Aiinfo = aIInfo;
    }
    public void OnSyncedStart()
    {
        SetMainSyn(true);
    }

    public void SetMainSyn(bool value)
    {
        BT_Enabled = value;
        if (!value || AiTree.pMe.m_nLifeType == 1) return;//服务器不加载行为树

        OnLoadTree();
    }
    public bool BT_Enabled
    {
        get { return _BT_Enabled; }
        set
        {
            _BT_Enabled = value;
            // Before a component exists the value is only stored, not copied into Aiinfo.
            if (m_BT)
            {
                Aiinfo.m_bEnableBehavior = value;
            }
        }
    }
    void OnLoadTree()
    {
        // Blocks a second request while one is pending.
        if (_LoadProgress == 1) return;

        string sTree = GetTree();
        // The name is stored before loading finishes, so repeating SetMainSyn(true) with the same
        // name does nothing.
        if (sTree == m_sBehaviorTree)
            return;//已经加载成功


        m_sBehaviorTree = sTree;
        // "0" or an empty name means no tree, so loading counts as done without adding a
        // component.
        if (sTree == "0" || sTree == "")
        {
            _LoadProgress = 2;//已经加载成功

        }
        else
        {
            _LoadProgress = 1;
            GamePlay.GetOwner(gameObject).m_aiManager.OnGetBehaviorTree(sTree, OnLoadTreeOk, OnLoadTreeErr);
        }

    }
    string GetTree()
    {
        return Aiinfo.AIData.m_sBehaviorTree;
    }
    void OnLoadTreeOk(string assetName, object asset, float duration, object userData)
    {
        // The callback can arrive after the object is gone.
        if (this == null || gameObject == null)
        {
            return;
        }

        GameObjectExtBt = asset as BehaviorSource;

        OnBehaviorTreeSetData(GameObjectExtBt);

    }
    public void OnBehaviorTreeSetData(BehaviorSource ebt)
    {

        // Keeps at most one tree component on the object.
        if (m_BT)
        {
            Debug.LogError("===OnFreeExtBt====2=== ");
            m_BT.OnDestroy();
            Object.Destroy(m_BT);
        }


        // 挂载行为树
        _BT = gameObject.AddComponent<BehaviorTree>();
        _BT.SetBehaviorSource(ebt);

        _BT.StartWhenEnabled = true;
        _BT.PauseWhenDisabled = true;
        _BT.RestartWhenComplete = true;
        _BT.ResetValuesOnRestart = false;
        _BT.Group = this.Aiinfo.m_nTeamId;
        _LoadProgress = 2;
        AiTree.OnSetBehaviorData(m_BT);

    }
    void OnLoadTreeErr(string assetName, LoadResourceStatus status, string errorMessage, object userData)
    {
        // A failure still counts as done; the failed name stays stored, so the same name is not
        // retried.
        _LoadProgress = 2;

        Debug.LogError("=======行为树加载失败=====status=" + status.ToString() + "===errorMessage==" + errorMessage);
    }
    public void OnFreeExtBt()
    {
        if (GameObjectExtBt == null)
        {
            return;
        }
        BT_Enabled = false;

        GamePlay.GetOwner(gameObject).m_aiManager.OnFreeBehaviorSource(m_sBehaviorTree, GameObjectExtBt);
        GameObjectExtBt = null;
    }


    /// <summary>
    /// 行为树是否加载完成
    /// </summary>
    public bool IsLoadOk()
    {
        if (Fun.IsDestroy(AiTree.pMe))
        {
            return false;
        }
        return (_LoadProgress == 2 || _LoadProgress == 0);
    }
    /// <summary>
    /// 改变AI模式
    /// </summary>
    public void OnChangeAI(AIInfo _aiinfo)
    {
        Aiinfo = _aiinfo;

        if (Aiinfo.AIData.m_sBehaviorTree == m_sBehaviorTree) return;

        if (!IsLoadOk())
        {
            Debug.LogError("--切换AI异常----" + Aiinfo.AIData.m_sBehaviorTree + "-----------" + m_sBehaviorTree + "---");
        }
        else
        {
            OnFreeExtBt();
            // Sets the fields directly, skipping the BT_Enabled setter, before loading the new
            // name.
            _LoadProgress = 0;
            _BT_Enabled = true;
            OnLoadTree();
        }
    }
}
