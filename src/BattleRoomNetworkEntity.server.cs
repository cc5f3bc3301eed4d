/*
 * A Mirror network component holds battle room state that the server replicates to clients:
 * timers, game mode, scene, map and node IDs, boss room info, the game-finish reason and two
 * synced lists of object names to show or hide. Each Network-prefixed property sends assignments
 * through GeneratedSyncVarSetter, passing the field's change hook or null when there is none.
 * Game-play status changes also raise a local dirty flag that a caller reads through
 * IsGamePlayStatusDirty and then clears. OnSerialize measures the bytes written for this component
 * and logs an error when they pass 2048.
 */
using System.Collections.Generic;
using Battle;
using GHGameKit;
using Mirror;
using Sirenix.OdinInspector;
using UnityEngine;
using JalveDex;

/// <summary>
/// 战斗房间（和客户端同步的数据）
/// </summary>
public class BattleRoomNetworkEntity : NetworkBehaviour
{
    /// <summary>
    /// Plain field, not a SyncVar, so a value set on the server through Pause is not replicated by
    /// this component.
    /// </summary>
    public bool isPause = false;

    /// <summary>
    /// Null until OnInitialize runs; nothing else here assigns it.
    /// </summary>
    private BattleRoom m_room;

    #region 玩法同步数据

    [SyncVar] public float time;
    public float Networktime { get => time; set => GeneratedSyncVarSetter(value, ref time, nameof(time), null); }

    [SyncVar] public int m_deltaY = 0;
    public int Networkm_deltaY { get => m_deltaY; set => GeneratedSyncVarSetter(value, ref m_deltaY, nameof(m_deltaY), null); }

    [SyncVar] public GameMode m_nGameMode;

    [SyncVar(hook = nameof(OnFixSpaceChanged))]
    public int m_nFixSpaceID = 0;
    /// <summary>
    /// Passing OnFixSpaceChanged lets the setter call the hook when the value changes.
    /// </summary>
    public int Networkm_nFixSpaceID { get => m_nFixSpaceID; set => GeneratedSyncVarSetter(value, ref m_nFixSpaceID, nameof(m_nFixSpaceID), OnFixSpaceChanged); }

    [SyncVar(hook = nameof(OnOrchardWarChanged))]
    public int m_nOrchardWarID = 0;

    [SyncVar(hook = nameof(OnProtectedMonterIDChanged))]
    public int m_protectedMonterID = 0;

    [SyncVar(hook = nameof(OnCurURSceneChanged))]
    public int m_nCurURSceneID = 0;
    public int Networkm_nCurURSceneID { get => m_nCurURSceneID; set => GeneratedSyncVarSetter(value, ref m_nCurURSceneID, nameof(m_nCurURSceneID), OnCurURSceneChanged); }

    [SyncVar] public int m_nCurUnitMapID = 0;
    public int Networkm_nCurUnitMapID { get => m_nCurUnitMapID; set => GeneratedSyncVarSetter(value, ref m_nCurUnitMapID, nameof(m_nCurUnitMapID), null); }

    [SyncVar] public int m_nNextSceneID = 0;
    public int Networkm_nNextSceneID { get => m_nNextSceneID; set => GeneratedSyncVarSetter(value, ref m_nNextSceneID, nameof(m_nNextSceneID), null); }

    [SyncVar] public int m_nNextFANConfig = 0;
    public int Networkm_nNextFANConfig { get => m_nNextFANConfig; set => GeneratedSyncVarSetter(value, ref m_nNextFANConfig, nameof(m_nNextFANConfig), null); }

    [SyncVar(hook = nameof(OnCurFNodeChanged))]
    public int m_nCurFNodeID = 0;
    public int Networkm_nCurFNodeID { get => m_nCurFNodeID; set => GeneratedSyncVarSetter(value, ref m_nCurFNodeID, nameof(m_nCurFNodeID), OnCurFNodeChanged); }

    [SyncVar] public int m_nMainRouteIndex = 0;
    public int Networkm_nMainRouteIndex { get => m_nMainRouteIndex; set => GeneratedSyncVarSetter(value, ref m_nMainRouteIndex, nameof(m_nMainRouteIndex), null); }
    [SyncVar] public int m_nMainGMStartNodeID = 0;
    public int Networkm_nMainGMStartNodeID { get => m_nMainGMStartNodeID; set => GeneratedSyncVarSetter(value, ref m_nMainGMStartNodeID, nameof(m_nMainGMStartNodeID), null); }

    [SyncVar(hook = nameof(OnTransferOpenChanged))]
    public bool m_bTransferOpen = false;

    [SyncVar(hook = nameof(OnOpenFallUIChanged))]
    public bool m_bOpenFallUI = false;

    [SyncVar(hook = nameof(OnEnrageLevelChanged))]
    public int m_nEnrageLevel = 0;
    
    /// <summary>
    /// The setter compares values with the list's default equality, which is by reference, so
    /// changing this same list's contents and assigning it back counts as no change; assign a new
    /// list to have it sent.
    /// </summary>
    [SyncVar] public List<BossRoomInfo> m_szBossRoomInfos = new List<BossRoomInfo>();
    public List<BossRoomInfo> Networkm_szBossRoomInfos { get => m_szBossRoomInfos; set => GeneratedSyncVarSetter(value, ref m_szBossRoomInfos, nameof(m_szBossRoomInfos), null); }

    /// <summary>
    /// Readonly because the instance must stay the same for its add and remove operations to sync;
    /// change the contents, never the reference.
    /// </summary>
    public readonly SyncList<string> m_pShowObjList = new SyncList<string>();
    public readonly SyncList<string> m_pHideObjList = new SyncList<string>();

    [SyncVar] public FAUnitMode.GFReason m_gameFinishReason = FAUnitMode.GFReason.None;
    public FAUnitMode.GFReason Networkm_gameFinishReason { get => m_gameFinishReason; set => GeneratedSyncVarSetter(value, ref m_gameFinishReason, nameof(m_gameFinishReason), null); }

    void OnProtectedMonterIDChanged(int a, int newData)
    {
    }

    void OnFixSpaceChanged(int a, int newData)
    {
    }

    void OnOrchardWarChanged(int a, int newData)
    {
    }

    void OnCurFNodeChanged(int a, int newData)
    {
    }

    void OnCurURSceneChanged(int a, int newData)
    {
    }

    void OnTransferOpenChanged(bool a, bool newData)
    {
    }

    void OnOpenFallUIChanged(bool a, bool newData)
    {
    }

    void OnEnrageLevelChanged(int a, int newData)
    {
    }

    public void OnInitialize()
    {
        m_room = GetComponent<BattleRoom>();
      
    }

    public void SetTransferOpen( bool open)
    {
        m_bTransferOpen = open;
        // Besides the synced flag, an RPC is also sent to all clients with the same value.
        RpcSetTransferOpen(open);
    }
    
    [Command]
    public void GenerateGoods(int storeID)
    {
        Debug.LogError(storeID);
    }

    /// <summary>
    /// A client calls this to change the pause state on the server.
    /// </summary>
    [Command]
    public void Pause(bool pause)
    {
        isPause = pause;
    }

    [ClientRpc]
    public void RpcSetTransferOpen(bool open)
    {
    }

    void OnShowObjListChange(SyncList<string>.Operation op, int index, string oldItem, string newItem)
    {
    }

    [SyncVar(hook = nameof(OnGamePlayStatusChanged))]
    public GamePlayStatus m_gamePlayStatus = GamePlayStatus.None;

    /// <summary>
    /// 游戏模式状态
    /// </summary>
    public void OnGamePlayStatusChanged(GamePlayStatus old, GamePlayStatus newState)
    {
    }

    private bool m_bIsGamePlayStatusDirty = false;
    public bool IsGamePlayStatusDirty => m_bIsGamePlayStatusDirty;

    public void SetGamePlayStatus(GamePlayStatus status)
    {
        // Setting the current value again returns here, so the dirty flag is raised only by a real
        // change.
        if (status == m_gamePlayStatus) return;
        m_gamePlayStatus = status;
        m_bIsGamePlayStatusDirty = true;
    }

    /// <summary>
    /// Call this after the change has been handled, or IsGamePlayStatusDirty stays true.
    /// </summary>
    public void ClearGamePlayStatusDirty()
    {
        m_bIsGamePlayStatusDirty = false;
    }

    public void ShowOrHideObj(List<string> show, List<string> hide)
    {
        // Clearing before adding replaces the whole contents; each clear and add is synced as its
        // own operation, and a null list argument throws.
        m_pShowObjList.Clear();

        m_pHideObjList.Clear();

        m_pShowObjList.AddRange(show);

        m_pHideObjList.AddRange(hide);
    }

    public override void OnSerialize(NetworkWriter writer, bool initialState)
    {
        {
            var pos1 = writer.Position; // 获取开始位置
            // Bytes written by the base class are measured between the two positions, e.g. 100
            // before and 2300 after give a length of 2200, which passes the limit.
            base.OnSerialize(writer, initialState);
            var pos2 = writer.Position; // 获取截至位置
            var length = pos2 - pos1; // 获取当前类的实际数据长度
            // 限制长度应该根据总量手动调整
            if (length > 2048) // 限制长度
            {
                // Only logs; the oversized data is still written and sent.
                GHLog.Error($"【{name} {netId}  {initialState}   】" + $"{GetType().FullName}: Serialized data length exceeds limit. Length={length}, Limit={2048}");
            }
        }
    }

    #endregion
}
