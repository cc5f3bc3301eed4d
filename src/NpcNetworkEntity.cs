/*
 * Networked service NPC that runs client requests on the server and sends selection data back to
 * the requesting client. OnInitialize binds the NPC, its synced data and optional user data. It
 * records a service type from the first configured service id, then shows the NPC. CmdOnService
 * rejects any service type the NPC's config does not list, then runs leave-game, transfer,
 * word-entry selection or weapon selection. Weapon selection takes two steps: CmdOnService caches
 * candidate weapons and sends them by TargetRpc, and CmdFinishedService applies the client's
 * choice and clears the cache. m_bAcOpen gates both selection services, and each finish callback
 * closes it again.
 */
using System.Collections.Generic;
using UnityEngine;
using Mirror;
using GHGameKit;
using JalveDex;

//服务NPC
public class NpcNetworkEntity : NetworkBehaviour
{
    /// <summary>
    /// Assigned in OnInitialize; HasService and the word-selection step read config ids and saved
    /// word-entry state from it.
    /// </summary>
    [SyncVar] 
    public NpcData data;
    /// <summary>
    /// Only WorldSelect and WeaponSelect check this flag; it is cleared through SetAcOpen(false)
    /// when either selection finishes.
    /// </summary>
    [SyncVar(hook = nameof(OnAcOpenChanged))] 
    public bool m_bAcOpen = false;

    //加载数据
    public Npc m_pNpc;
    /// <summary>
    /// Transfer tries this as a DRCPNFANCfg first, before falling back to nValue or the room's next
    /// config.
    /// </summary>
    public object m_pUserData;

    [SyncVar(hook = nameof(OnSmithEnhanceUsedTimesChanged))]
    public int smithEnhanceUsedTimes;
    /// <summary>
    /// Writes through this property go via Mirror's generated sync var setter, which also invokes
    /// the change hook; assigning the field directly skips that path.
    /// </summary>
    public int NetworksmithEnhanceUsedTimes { get => smithEnhanceUsedTimes; set => GeneratedSyncVarSetter(value, ref smithEnhanceUsedTimes, nameof(smithEnhanceUsedTimes), OnSmithEnhanceUsedTimesChanged); }
    /// <summary>
    /// Pending weapon candidates between the request and the finish command; null means nothing is
    /// pending. A repeated request reuses the cached list instead of fetching a new one.
    /// </summary>
    private List<WeaponItemData> m_readySelectWeaponItemDatas;  //准备选择的武器数据
    /// <summary>
    /// Set once from the first configured service; CmdFinishedService switches on this, not on
    /// anything the client sends.
    /// </summary>
    private JalveDex.NpcSvrType m_srvType;
    /// <summary>
    /// Value from the latest WeaponSelect request, later passed to OnWeaponSelectFinished as the
    /// draw id.
    /// </summary>
    private int m_nValue;
    private long m_nOwnerUid;
    private bool m_bWordSelectOpen;
    public async void OnAcOpenChanged(bool oldVal, bool newVal)
    {
    }

    /// <summary>
    /// 客户端发送命令给服务器, 服务器上调用
    /// </summary>
    [Command(requiresAuthority = false)]
    public void CmdOnService(JalveDex.NpcSvrType npcSvrType, int nValue)
    {
        // Requests are ignored unless the current game is an FAUnitMode.
        var mode = m_pNpc.m_GamePlay.m_game as FAUnitMode;
        if (mode == null)
            return;

        // The config check makes a client unable to trigger a service type this NPC is not
        // configured for.
        if (!HasService(npcSvrType))
        {
            GHLog.Error($"检查前后端配置，战斗服不存在此Npc服务  npcId:{data.m_pCfgData.Id} npcSvrType:{(int)npcSvrType}");
            return;
        }

        switch (npcSvrType)
        {
            case JalveDex.NpcSvrType.LeaveGame:
                {
                    // Every partner collects all its drops before the simulated success end, so
                    // nothing is left on the ground.
                    foreach (var leavePartner in m_pNpc.m_GamePlay.GetPartners())
                    {
                        leavePartner.m_dropItemMgr.PickAll(false);
                    }

                    mode.SimulateGameEndMsg(FAUnitMode.GFReason.FIX_SUCCESS);
                    break;
                }
            case JalveDex.NpcSvrType.Transfer:
                {
                    // The NPC manager decides whether transfer is unlocked for this NPC.
                    if (m_pNpc.m_GamePlay.m_npcManager.GetServiceOpenState(npcSvrType, m_pNpc) == false)
                    {
                        GHLog.Warning($"Transfer service is locked. NpcId={m_pNpc.m_NpcData.m_pCfgData.m_nNpcId}");
                        return;
                    }

                    //传送。
                    var pC = m_pUserData as DRCPNFANCfg;
                    // Target order: user data config, then nValue's config if nValue > 0, then the
                    // room's next config (0 if any link is null). Example: no user data and nValue
                    // 0 go straight to the room value.
                    if (pC == null && nValue > 0)
                        pC = DRCPNFANCfg.GetConfig(nValue);

                    if (pC == null)
                        pC = DRCPNFANCfg.GetConfig(m_pNpc.m_GamePlay?.m_room?.m_pRoomNetworkEntity?.m_nNextFANConfig ?? 0);
                    if (pC == null)
                    {
                        GHLog.Warning($"Transfer target is missing. NpcId={m_pNpc.m_NpcData.m_pCfgData.m_nNpcId}, Value={nValue}");
                        return;
                    }

                    mode.NextFAAction(null, pC);
                    break;
                }
            case JalveDex.NpcSvrType.WorldSelect:
                {
                    if (m_bAcOpen == false)
                    {
                        GHLog.Warning($"WorldSelect service is locked. NpcId={m_pNpc?.m_NpcData?.m_pCfgData?.m_nNpcId}, Value={nValue}");
                        return;
                    }

                    //打开词条选着ui。
                    Partner partner = m_pNpc.m_GamePlay.GetPartner();
                    if (partner == null || partner.m_rougeSkillMgr == null)
                    {
                        Debug.LogError($"WorldSelect service failed, partner or rouge mgr is null. NpcId={m_pNpc?.m_NpcData?.m_pCfgData?.m_nNpcId}, Value={nValue}");
                        return;
                    }

                    // The callback keeps nValue as the draw id, and the saved entry data, refresh
                    // count and draw id let the UI restore an earlier draw.
                    m_bWordSelectOpen = partner.m_rougeSkillMgr.OpenAwardUI(nValue,
                        wordEntryId => OnWorldSelectFinished(nValue, wordEntryId),
                        data.saveWordEntryData, data.saveWordEntryRefreshTimes, data.drawWordEntryId);
                    if (!m_bWordSelectOpen)
                    {
                        Debug.LogWarning($"WorldSelect service open failed. NpcId={m_pNpc?.m_NpcData?.m_pCfgData?.m_nNpcId}, Value={nValue}");
                    }
                    else
                    {
                        // Transfer stays disabled while the selection is open;
                        // OnWorldSelectFinished re-enables it.
                        m_pNpc.m_gamePlay.m_npcManager.ChangeCanTransfer(false, true);
                        DRCPNDrawWordEntry.m_szDict.TryGetValue(nValue, out var pCfg);
                        // Progress is saved with End state only for a first (unsaved) SuperCore
                        // draw, and never in OrchardWarMode.
                        if (data.saveWordEntryData == null && pCfg != null && pCfg.m_nType == JalveDex.WordAwardType.SuperCore && !(mode is OrchardWarMode))
                        {
                            mode.SaveData(ESaveLvlState.End);
                        }
                    }

                    break;
                }
            case JalveDex.NpcSvrType.WeaponSelect:
                {
                    if (m_bAcOpen == false)
                    {
                        Debug.LogWarning($"WeaponSelect service is locked. NpcId={m_pNpc?.m_NpcData?.m_pCfgData?.m_nNpcId}, Value={nValue}");
                        return;
                    }

                    Partner partner = m_pNpc.m_GamePlay.GetPartner();
                    if (partner == null || partner.m_dropItemMgr == null)
                    {
                        Debug.LogError($"WeaponSelect service failed, partner or drop mgr is null. NpcId={m_pNpc?.m_NpcData?.m_pCfgData?.m_nNpcId}, Value={nValue}");
                        return;
                    }

                    m_nValue = nValue;
                    if (m_readySelectWeaponItemDatas == null)
                    {
                        // Candidates are fetched only when none are pending.
                        m_readySelectWeaponItemDatas = partner.m_dropItemMgr.TryGetSelectWeapon(nValue);
                    }

                    if (m_readySelectWeaponItemDatas != null)
                    {
                        JalveDex.DRCPNSelectWeapon cfgSelectWeapon =
                            JalveDex.DRCPNSelectWeapon.GetConfig(nValue);
                        // The config Id and candidates go only to the connection of the partner's
                        // player entity.
                        TargetOpenForWeaponData(partner.playerNetworkEntity.connectionToClient, cfgSelectWeapon.Id, m_readySelectWeaponItemDatas);
                    }

                    break;
                }
        }
        Debug.Log("" + m_srvType + "  " + nValue);
    }

    /// <summary>
    /// 客户端发送命令给服务器, 服务器上调用
    /// </summary>
    [Command(requiresAuthority = false)]
    public void CmdFinishedService(int[] args)
    {
        // Only WeaponSelect is handled; for other stored service types the command does nothing.
        switch (m_srvType)
        {
            case JalveDex.NpcSvrType.WeaponSelect:
            {
                // Expected args: [0] candidate unique id, [1] 0 for replace, [2] item unique id.
                // Example: {5, 0, 12} picks candidate 5 and replaces with item 12; fewer than
                // three entries are ignored.
                if (args == null || args.Length < 3)
                    break;
                if (m_bAcOpen == false)
                    break;
                int holeIndex = args[0];
                bool isReplace = args[1] == 0;
                var itemUniqueId = args[2];
                if (m_readySelectWeaponItemDatas != null)
                {
                    foreach (var pNextItemData in m_readySelectWeaponItemDatas)
                    {
                        // Only the first candidate whose unique id matches is applied; no match
                        // leaves the list pending.
                        if (pNextItemData.m_nUniqueID == holeIndex)
                        {
                            Partner partner = Fun.GetGamePlay(gameObject).GetPartner();
                            partner.m_dropItemMgr.PickDropWeapon(pNextItemData, itemUniqueId, isReplace);
                            OnWeaponSelectFinished(m_nValue);
                            // Clearing lets the next WeaponSelect request fetch a fresh candidate
                            // list.
                            m_readySelectWeaponItemDatas = null;
                            break;
                        }
                    }
                }

                break;
            }
        }
    }

    #region 额外数据设置接口

    private void OnSmithEnhanceUsedTimesChanged(int oldValue, int newValue)
    {
    }

    /// <summary>
    /// Runs when the award UI reports a choice: it restores transfer, closes access and lets the
    /// mode finish this NPC's element.
    /// </summary>
    private void OnWorldSelectFinished(int drawEntryId, int wordEntryId)
    {
        if (m_pNpc == null)
        {
            Debug.LogWarning($"WorldSelect service finish failed, npc is null. DrawEntryId={drawEntryId}, WordEntryId={wordEntryId}");
            return;
        }

        m_pNpc.m_gamePlay.m_npcManager.ChangeCanTransfer(true, true);
        SetAcOpen(false);
        var mode = m_pNpc?.m_GamePlay?.m_game as FAUnitMode;
        if (mode != null)
        {
            mode.FinishNpcEle(m_pNpc.m_NpcData);
        }

        Debug.Log($"WorldSelect service finished. NpcId={m_pNpc.m_NpcData?.m_pCfgData?.m_nNpcId}, DrawEntryId={drawEntryId}, WordEntryId={wordEntryId}");
    }

    /// <summary>
    /// Same finish as word selection, but without changing transfer state, since the weapon path
    /// never disabled it.
    /// </summary>
    private void OnWeaponSelectFinished(int drawEntryId)
    {
        if (m_pNpc == null)
        {
            Debug.LogWarning($"WeaponSelect service finish failed, npc is null. DrawEntryId={drawEntryId}");
            return;
        }

        SetAcOpen(false);
        var mode = m_pNpc?.m_GamePlay?.m_game as FAUnitMode;
        if (mode != null)
        {
            mode.FinishNpcEle(m_pNpc.m_NpcData);
        }

        Debug.Log($"WeaponSelect service finished. NpcId={m_pNpc.m_NpcData?.m_pCfgData?.m_nNpcId}, DrawEntryId={drawEntryId}");
    }

    public void SetAcOpen(bool open)
    {
        // m_bAcOpen is a SyncVar, so a change made here on the server reaches clients.
        m_bAcOpen = open;
    }

    #endregion

    #region Service to Client

    /// <summary>
    /// 发布武器选择数据 
    /// </summary>
    [TargetRpc]
    public void TargetOpenForWeaponData(NetworkConnectionToClient conn, int cfgId, List<WeaponItemData> weaponItemDatas)
    {
    }

    #endregion
    
    #region init after spawn
    /// <summary>
    /// Npc, data and the back-reference are set before OnShow runs. If no service config is found,
    /// m_srvType keeps its previous value.
    /// </summary>
    public void OnInitialize(Npc npc, NpcData data, object userData = null)
    {
        m_pNpc = npc;
        this.data = data;

        var cfgNpcSrv = DRCPNNpcService.GetConfig(data.m_pCfgData.m_szNpcSvr[0]);
        if (cfgNpcSrv != null) m_srvType = (JalveDex.NpcSvrType)cfgNpcSrv.m_nTypeID;

        m_pUserData = userData;
        npc.m_pNpcNetworkEntity = this;

        // Calls Npc's non-public instance OnShow through reflection, passing the synced data.
        typeof(Npc)
            .GetMethod("OnShow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(m_pNpc, new object[] { data });
    }
    #endregion

    #region destroy

    public override void OnStopServer()
    {
    }

    /// <summary>
    /// Scans every configured service id, skips ids without config and returns true on the first
    /// type match; an empty list gives false.
    /// </summary>
    private bool HasService(JalveDex.NpcSvrType npcSvrType)
    {
        for (int i = 0; i < data.m_pCfgData.m_szNpcSvr.Length; i++)
        {
            var cfgNpcSrv = JalveDex.DRCPNNpcService.GetCfgData(data.m_pCfgData.m_szNpcSvr[i]);
            if (cfgNpcSrv == null) continue;
            if (cfgNpcSrv.m_nTypeID == (int)npcSvrType)
                return true;
        }
        return false;
    }

    #endregion


    public void OnSpawned(long owner)
    {
        var gp = Fun.GetGamePlay(gameObject);
        m_nOwnerUid = owner;
        // Registers this identity under the owner's entry in the room's owned-identity collection.
        gp.m_room.m_pOwnedIdentitys[owner].Add(netIdentity);
    }
    
    public override void OnSerialize(NetworkWriter writer, bool initialState)
    {
        // Byte budget per serialization; exceeding it only logs an error, and the data is still
        // written.
        const int limit = 2048;

        int startBytes = writer.Position;

        base.OnSerialize(writer, initialState);

        // The size is measured as the writer's position after base serialization minus its
        // position before, so it counts only this component's bytes.
        int length = writer.Position - startBytes;

        if (length > limit)
        {
            GHLog.Error($"【{this.name} {this.netId}  {initialState}   】{this.GetType().FullName}: Serialized data length exceeds limit. Length={length}, Limit={limit}");
        }
    }
}
