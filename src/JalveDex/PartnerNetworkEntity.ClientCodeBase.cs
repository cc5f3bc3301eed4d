/*
 * Moves weapon-library, smithing, settlement, pause and orchard-defence traffic between the server
 * and the owning client through Mirror. Methods marked Command run on the server when the owning
 * client calls them, and TargetRpc methods run on that owning client. Most commands fetch the
 * operation unit from UnitMgr and check its state and components in a fixed order. They then act
 * through its PlayerWeaponMgrComponent or the current mission, reply with a matching TargetRpc and
 * save through MainSaveDataComponent. Client-side RPCs mostly forward their arguments to
 * ClientLogic.EventSystem under an event id, or write into singletons such as
 * TakeWeaponLibrarySystem or OrchardWarNetHandler.
 */
using System;
using System.Collections.Generic;
using Mirror;
using UnityEngine;
using JalveDex.Spawn.Dispose;
using JalveDex.Mission.Step;
using JalveDex;
using System.Linq;
using System.Security.Cryptography;
using Utf8StringInterpolation;

namespace JalveDex
{
    public partial class PartnerNetworkEntity : CharacterNetworkEntity
    {
        #region 武器相关
        /// <summary>
        /// 服务器->客户端:告诉客户端增加武器到武器库
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="dropId"></param>
        [TargetRpc]
        public void TargetAddWeaponLibraryInfo(int pos, int dropId, bool result)
        {
            ECSDebug.Log("TargetAddWeaponLibraryInfo " + pos + " " + dropId);
            // The slot, drop id and success flag go out together in one AddWeaponInfoFromLibrary
            // event, so listeners get all three and can tell a failed add apart from a successful
            // one.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.AddWeaponInfoFromLibrary, pos, dropId, result);
        }

        /// <summary>
        /// 服务器->客户端:告诉客户端武器库列表
        /// </summary>
        /// <returns></returns>
        [TargetRpc]
        public void TargetGetWeaponLibraryList(List<WeaponLibraryInfo> weaponLibraryInfoList)
        {
            ECSDebug.Log($"TargetGetWeaponLibraryList {weaponLibraryInfoList.Count}");
            // The list is stored before Refresh is called, so the refresh reads the data that just
            // arrived rather than the previous list.
            TakeWeaponLibrarySystem.Instance.AddLibraryData(weaponLibraryInfoList);
            TakeWeaponLibraryRequest.Instance.Refresh();
        }

        /// <summary>
        /// Runs on the owning client. It stores the list of weapons that can be taken, then has the
        /// NPC with the given born id pick a weapon, so the take-library data is in place before
        /// the pick logic runs.
        /// </summary>
        [TargetRpc]
        public void TargetOpenTakeWeaponLibrary(List<TakeWeaponLibraryInfo> weaponLibraryInfoList, int npcBornId)
        {
            ECSDebug.Log($"TargetOpenTakeWeaponLibrary {weaponLibraryInfoList.Count} {npcBornId}");
            TakeWeaponLibrarySystem.Instance.AddTakeLibraryData(weaponLibraryInfoList);
            ClientLogic.OrchardWar.NpcSys.Instance.PickWeapon(npcBornId);
        }

        /// <summary>
        /// Runs on the owning client in reply to a successful save or unsave in
        /// CmdSaveGameWeaponToLib. It first publishes the updated library list and save count, then
        /// sends nERea to the step-out event, in that order.
        /// </summary>
        [TargetRpc]
        public void TargetOpenSaveGameWeaponToLib(List<WeaponLibraryInfo> weaponLibraryInfoList, int saveCount, int nERea)
        {
            ECSDebug.Log("TargetOpenSaveGameWeaponToLib");
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.AddGameWeaponStorage, weaponLibraryInfoList, saveCount);
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.WeaponLibEquipUIStepOut, nERea);
        }

        //从武器库中选出要使用的武器
        [TargetRpc]
        public void TargetTakeWeaponToGame(List<WeaponLibraryInfo> weaponLibraryInfoList, WeaponLibraryInfo takeWeaponLib, int npcBornId)
        {
            ECSDebug.Log("TargetTakeWeaponToGame");
            // The same AddGameWeaponStorage event id used by TargetOpenSaveGameWeaponToLib is
            // raised here, but with the chosen WeaponLibraryInfo in place of a save count, so
            // handlers see a different second argument depending on the sender.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.AddGameWeaponStorage, weaponLibraryInfoList, takeWeaponLib);
            //武器装备成功让NPC直接捡武器
            ClientLogic.OrchardWar.NpcSys.Instance.PickWeapon(npcBornId);
        }

        /// <summary>
        /// Runs on the server. weaponResultState selects the action: 0 returns at once, 2 takes the
        /// weapon back out of the library with UnSaveWeapon, and any other value stores it with
        /// SaveWeapon. Both branches reply the same way, so the client cannot tell from the reply
        /// which one ran.
        /// </summary>
        [Command]
        public void CmdSaveGameWeaponToLib(int nERea, int weaponResultState)
        {
            ECSDebug.Log("CmdSaveGameWeaponToLib");
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null)
            {
                return;
            }
            // With a state of 0 nothing is sent back, so the client gets no success or failure
            // message.
            if (weaponResultState == 0)
            {
                return;
            }
            // If the unit has no WeaponDataSaveComponent the method ends quietly with no reply.
            var saveData = unit.GetComponent<WeaponDataSaveComponent>();
            if (saveData != null)
            {
                if (weaponResultState == 2)
                {
                    bool result = saveData.UnSaveWeapon();
                    if (result)
                    {
                        // The success event is sent before the refreshed list. A handler for the
                        // success event therefore still sees the old list, and the next RPC
                        // replaces it.
                        TargetSaveGameWeaponTolib();
                        // Reads the list and save count after UnSaveWeapon has run, so the client
                        // receives the state that includes the removal.
                        TargetOpenSaveGameWeaponToLib(saveData.WeaponLibraryInfoList, saveData.GetCurSaveCount(), nERea);
                    }
                    else
                    {
                        UI.UIManager.Instance.Toast(Commons.Client.StringId.WeaponToLib);
                    }
                    // This return keeps state 2 from falling through into SaveWeapon below.
                    return;
                }

                if (saveData.SaveWeapon())
                {
                    TargetSaveGameWeaponTolib();
                    // Same reply pair as the unsave branch. The list and count are read after
                    // SaveWeapon has run.
                    TargetOpenSaveGameWeaponToLib(saveData.WeaponLibraryInfoList, saveData.GetCurSaveCount(), nERea);
                }
                else
                {
                    UI.UIManager.Instance.Toast(Commons.Client.StringId.WeaponToLib);
                }
            }
        }

        [TargetRpc]
        public void TargetSaveGameWeaponTolib()
        {
            ECSDebug.Log("TargetSaveGameWeaponTolib");
            //触发存入武器库成功
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.SaveGameWeaponToLibSucceed);
        }

        /// <summary>
        /// 武库装备武器
        /// </summary>
        /// <param name="weaponInfo"></param>
        /// <param name="pos"></param>
        [TargetRpc]
        public void TargetWeaponLibEquip(WeaponLibraryInfo weaponInfo, int pos, WeaponItemData itemData)
        {
            // Forwards the library entry, slot and item data unchanged as one WeaponLibEquip
            // event.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.WeaponLibEquip, weaponInfo, pos, itemData);
        }

        /// <summary>
        /// 服务器控制角色停止输入
        /// </summary>
        /// <param name="stop"></param>
        [TargetRpc]
        public void TargetStopInput(bool stop)
        {
            // Passing true or false lets the server both block and restore user input through the
            // same event.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.StopUserInput, stop);
        }

        /// <summary>
        /// 服务器控制角色停止检查跳跃暴毙
        /// </summary>
        /// <param name="stop"></param>
        [TargetRpc]
        public void TargetStopCheckJump(bool stop)
        {
            // The bool is passed straight to OrchardWarStopCheckFallDie, so true and false switch
            // the jump fall-death check off and back on through one event.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.OrchardWarStopCheckFallDie, stop);
        }

        /// <summary>
        /// guidPlotId picks one of two paths. A value of 0 opens the module-get UI with the module
        /// id. Any other value casts interfaceId to Commons.Plot.InterfaceType and hands it to the
        /// plot handler with the plot id.
        /// </summary>
        [TargetRpc]
        public void TargetUnLockModule(int unLockModuleId, int guidPlotId, int interfaceId)
        {
            Debug.LogError($"{unLockModuleId},{guidPlotId},{interfaceId}");
            if (guidPlotId == 0)
            {
                ClientLogic.EventSystem.Receive(ClientLogic.EventId.OpenModuleGetUI, unLockModuleId, guidPlotId);
            }
            else
            {
                ClientLogic.EventSystem.Receive(ClientLogic.EventId.HandlePlotInterface, (Commons.Plot.InterfaceType) interfaceId, guidPlotId);
            }

            // Sits outside the if/else, so ModuleUninstall fires with the module id on both paths.
            ClientLogic.EventSystem.Receive(
                ClientLogic.EventId.ModuleUninstall, unLockModuleId);
        }


        /// <summary>
        /// Asks the client for its current weapon-level state through the event system, which
        /// returns an int. When that state is 1 the new state goes through the click-trigger event;
        /// otherwise it is set directly. Either way the entity name goes along.
        /// </summary>
        [TargetRpc]
        public void SetWeaponLevelState(int state)
        {
            var cur = ClientLogic.EventSystem.Receive<int>(ClientLogic.EventId.GetWeaponLevelState);
            if (cur == 1)
            {
                ClientLogic.EventSystem.Receive(ClientLogic.EventId.TriggerSetWeaponLevelStateClick,state,this.name);
            }
            else
            {
                ClientLogic.EventSystem.Receive(ClientLogic.EventId.SetWeaponLevelState, state, this.name);
            }
        }

        /// <summary>
        /// 服务器通知客户端武器装备共享等级变化
        /// </summary>
        [TargetRpc]
        public void WeaponSharedLevelChanged(int sharedLevel)
        {
            // The shared level is forwarded unchanged.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.WeaponSharedLevelChanged, sharedLevel);
        }

        /// <summary>
        /// 游戏准备就绪后应用共享等级（用于替代原有的延时逻辑）
        /// </summary>
        private void ApplyPendingWeaponLevelState()
        {
        }

        /// <summary>
        /// 锻造师强化武器
        /// </summary>
        [Command]
        public void CmdSmithEnhanceWeapon(int npcId, int smithId, int weaponUniqueId)
        {
            var unit = UnitMgr.Instance.GetOperationUnit();
            // A missing or dead unit returns with no reply, unlike the later checks, which all
            // send a failed result.
            if (unit == null || unit.IsDead)
            {
                return;
            }
            
            // 检查守卫状态（锻造师也属于守卫NPC）
            if (unit.GuardState == GuardState.Guarded)
            {
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                ECSDebug.LogWarning($"玩家在守卫状态下尝试强化武器，已被服务器拦截");
                return;
            }

            // 检查NPC丢弃状态
            if (unit.NpcWeaponDropState == NpcWeaponDropState.Holding)
            {
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                ECSDebug.LogWarning($"玩家在NPC已捡起武器状态下尝试强化武器，已被服务器拦截");
                return;
            }

            // 获取NPC实体
            var npc = Mgr.UnitySys.Instance.GetEntity(npcId);
            // npcId is resolved to a live entity through UnitySys. An id that no longer maps to an
            // entity is rejected here.
            if (npc == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEnhanceWeapon] 找不到NPC实体: NpcId={npcId}");
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                return;
            }

            // 验证锻造师ID
            var npcComponent = npc.GetComponent<ClientLogic.OrchardWar.NpcComponent>();
            if (npcComponent == null || npcComponent._NpcCellData == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEnhanceWeapon] NPC组件或NPC数据为空: NpcId={npcId}");
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                return;
            }

            // 守卫NPC的smithId存储在Extra字段中
            int actualSmithId = npcComponent._NpcCellData.NpcCellData.Extra;
            // The smith id from the client must equal the Extra value in the NPC's cell data. For
            // example, a request with smithId 5 against an NPC whose Extra is 7 is rejected. The
            // server's own value, actualSmithId, is what gets passed on to the enhancement call.
            if (actualSmithId != smithId)
            {
                ECSDebug.LogWarning($"[CmdSmithEnhanceWeapon] 锻造师ID不匹配: 请求的smithId={smithId}, 实际的smithId={actualSmithId} (NpcId={npcId}, NpcCellId={npcComponent._NpcCellData.NpcCellData.NpcCellId})");
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                return;
            }
            ECSDebug.Log($"[CmdSmithEnhanceWeapon] 锻造师验证通过: NpcId={npcId}, NpcCellId={npcComponent._NpcCellData.NpcCellData.NpcCellId}, smithId={actualSmithId}, 武器ID={weaponUniqueId}");

            var weaponMgr = unit.GetComponent<PlayerWeaponMgrComponent>();
            if (weaponMgr == null)
            {
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                return;
            }
            // Runs after the weapon manager check and before the weapon lookups, so it also
            // happens when a later weapon check fails.
            unit.DoResetTime(1, unit.Time);
            // 获取武器装备
            var gun = weaponMgr.GetWeaponHolderByWeaponData(weaponUniqueId);
            // Two lookups must both succeed: the equipped holder for this unique id, and the
            // weapon data from the library component. The data is what gets modified and reported.
            if (gun == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEnhanceWeapon] 武器装备不存在: {weaponUniqueId}");
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                return;
            }
            
            // 总是从物理背包获取最新数据，确保VisualEffect等组件引用是最新的
            var weaponData = weaponMgr._WeaponLibCom.GetWeaponOrDefault(weaponUniqueId);
            if (weaponData == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEnhanceWeapon] 物理背包武器数据不存在: WeaponUniqueId={weaponUniqueId}");
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                return;
            }
            // 检查强化次数限制（从数据表读取，ResWeaponLvUpgradeLimit字段）
            int weaponTid = weaponData.ReqStaticData.StaticTId;
            int maxEnhanceLimit = ClientLogic.WeaponUtil.GetWeaponLvUpgradeLimitFromConfig(weaponTid);
            int currentEnhanceCount = weaponData.EnhanceCount;
            ECSDebug.Log($"[CmdSmithEnhanceWeapon] 强化次数检查: WeaponUniqueId={weaponUniqueId}, WeaponTid={weaponTid}, MaxEnhanceLimit={maxEnhanceLimit}, CurrentEnhanceCount={currentEnhanceCount}");
            // Blocks the call when the weapon has used up its configured enhancements. With a
            // limit of 3, a count of 2 passes and a count of 3 is rejected. A configured limit of
            // 0 rejects every weapon of that type.
            if (currentEnhanceCount >= maxEnhanceLimit)
            {
                ECSDebug.LogWarning($"[CmdSmithEnhanceWeapon] 武器强化次数已达上限: CurrentEnhanceCount={currentEnhanceCount}, MaxEnhanceLimit={maxEnhanceLimit}");
                TargetSmithEnhanceWeaponResult(false, npcId, weaponUniqueId, 0);
                return;
            }
            // 执行强化（传入武器的tid和锻造师NPC的tid，ClientWeaponLibComponent会根据smithId查询对应的锻造设置）
            int npcCellId = npcComponent._NpcCellData.NpcCellData.NpcCellId;
            // Passes the server-checked smith id and the NPC's cell id. Any failure reason comes
            // back in errorMsg and is only logged.
            bool result = weaponMgr._WeaponLibCom.SmithEnhanceWeapon(weaponUniqueId, actualSmithId, npcCellId, out string errorMsg);
            if (!result)
            {
                ECSDebug.LogWarning($"[CmdSmithEnhanceWeapon] 武器强化失败: {errorMsg}");
            }
            // CommonEnhanceLv is read after SmithEnhanceWeapon has returned. The reply is sent
            // whether or not the call succeeded, and on failure it carries whatever level the data
            // holds.
            TargetSmithEnhanceWeaponResult(result, npcId, weaponUniqueId, weaponData.CommonEnhanceLv);

            // 触发武器升级节拍器进度（升级武器）
            if (result)
            {
                var weaponMechanics = unit.GetComponent<WeaponMechanics>();
                if (weaponMechanics != null)
                {
                    weaponMechanics.HandlerWeaponLevelBeat();
                }
                // 只有升级成功才扣除铜币
                ClientLogic.FeelingWordPayUtil.WeaponLvUpPayCoin(unit);
                // The save comes last, so the stored data includes both the enhanced weapon and
                // the coin charge.
                unit.MainSaveDataComponent.OnSave();
            }
        }

        /// <summary>
        /// 铁匠镶刻武器
        /// </summary>
        [Command]
        public void CmdSmithEtchWeapon(int npcId, int smithId, int weaponUniqueId)
        {
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null || unit.IsDead)
            {
                return;
            }
            
            // 检查守卫状态（铁匠也属于守卫NPC）
            if (unit.GuardState == GuardState.Guarded)
            {
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                ECSDebug.LogWarning($"玩家在守卫状态下尝试镶刻武器，已被服务器拦截");
                return;
            }

            // 检查NPC丢弃状态
            if (unit.NpcWeaponDropState == NpcWeaponDropState.Holding)
            {
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                ECSDebug.LogWarning($"玩家在NPC已捡起武器状态下尝试镶刻武器，已被服务器拦截");
                return;
            }

            // 获取NPC实体
            var npc = Mgr.UnitySys.Instance.GetEntity(npcId);
            if (npc == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEtchWeapon] 找不到NPC实体: NpcId={npcId}");
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                return;
            }

            // 验证铁匠ID
            var npcComponent = npc.GetComponent<ClientLogic.OrchardWar.NpcComponent>();
            if (npcComponent == null || npcComponent._NpcCellData == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEtchWeapon] NPC组件或NPC数据为空: NpcId={npcId}");
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                return;
            }

            // 守卫NPC的smithId存储在Extra字段中
            int actualSmithId = npcComponent._NpcCellData.NpcCellData.Extra;
            // Same rule as in enhancement: the client's smithId must equal the NPC cell's Extra,
            // or the request is rejected.
            if (actualSmithId != smithId)
            {
                ECSDebug.LogWarning($"[CmdSmithEtchWeapon] 铁匠ID不匹配: 请求的smithId={smithId}, 实际的smithId={actualSmithId} (NpcId={npcId}, NpcCellId={npcComponent._NpcCellData.NpcCellData.NpcCellId})");
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                return;
            }
            ECSDebug.Log($"[CmdSmithEtchWeapon] 铁匠验证通过: NpcId={npcId}, NpcCellId={npcComponent._NpcCellData.NpcCellData.NpcCellId}, smithId={actualSmithId}, 武器ID={weaponUniqueId}");

            var weaponMgr = unit.GetComponent<PlayerWeaponMgrComponent>();
            if (weaponMgr == null)
            {
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                return;
            }
            unit.DoResetTime(1, unit.Time);
            // 获取武器装备
            var gun = weaponMgr.GetWeaponHolderByWeaponData(weaponUniqueId);
            if (gun == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEtchWeapon] 武器装备不存在: {weaponUniqueId}");
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                return;
            }
            
            // 总是从物理背包获取最新数据，确保VisualEffect等组件引用是最新的
            var weaponData = weaponMgr._WeaponLibCom.GetWeaponOrDefault(weaponUniqueId);
            if (weaponData == null)
            {
                ECSDebug.LogWarning($"[CmdSmithEtchWeapon] 物理背包武器数据不存在: WeaponUniqueId={weaponUniqueId}");
                TargetSmithEtchWeaponResult(false, npcId, weaponUniqueId, 0, 0);
                return;
            }
            // 执行镶刻（传入NPC的tid，ClientWeaponLibComponent会自己获取配置）

            int npcCellId = npcComponent._NpcCellData.NpcCellData.NpcCellId;
            // newRogueId and newQuality come from the library component and are forwarded as they
            // are. On failure they hold whatever that call set.
            bool result = weaponMgr._WeaponLibCom.SmithEtchWeapon(weaponUniqueId, actualSmithId, npcCellId, out int newRogueId, out int newQuality, out string errorMsg);
            
            if (!result)
            {
                ECSDebug.LogWarning($"[CmdSmithEtchWeapon] 武器镶刻失败: {errorMsg}");
            }
            // The reply is sent before the coin charge and save, on both success and failure.
            TargetSmithEtchWeaponResult(result, npcId, weaponUniqueId, newRogueId, newQuality);

            // 触发武器升级节拍器进度（升级武器）
            if (result)
            {
                var weaponMechanics = unit.GetComponent<WeaponMechanics>();
                if (weaponMechanics != null)
                {
                    weaponMechanics.HandlerWeaponLevelBeat();
                }

                // 只有升级成功才扣除铜币
                ClientLogic.FeelingWordPayUtil.WeaponLvUpPayCoin(unit);
                unit.MainSaveDataComponent.OnSave();
            }
        }

        /// <summary>
        /// 服务器->客户端: 锻造师强化武器结果
        /// </summary>
        [TargetRpc]
        private void TargetSmithEnhanceWeaponResult(bool result, int npcId, int weaponUniqueId, int newLevel)
        {
            // Only logs on the client. Nothing from the enhancement reply is passed on to the
            // event system here.
            ECSDebug.Log($"[TargetSmithEnhanceWeaponResult] result={result}, NpcId={npcId}, WeaponUniqueId={weaponUniqueId}, NewLevel={newLevel}");
        }

        /// <summary>
        /// 服务器->客户端: 铁匠镶刻武器结果
        /// </summary>
        [TargetRpc]
        private void TargetSmithEtchWeaponResult(bool result, int npcId, int weaponUniqueId, int newRogueId, int newQuality)
        {
            // Only logs on the client. The new rogue id and quality are written to the log but not
            // raised as an event.
            ECSDebug.Log($"[TargetSmithEtchWeaponResult] result={result}, NpcId={npcId}, WeaponUniqueId={weaponUniqueId}, NewRogueId={newRogueId}, NewQuality={newQuality}");
        }

        /// <summary>
        /// 客户端->服务器: 请求重新随词条
        /// </summary>
        /// <param name="npcId"></param>
        /// <param name="weaponUniqueId"></param>
        [Command]
        public void CmdRerollWordEntry(int npcId, int weaponUniqueId)
        {
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null || unit.IsDead)
            {
                // Every failure path sends an empty list rather than null, so the client can
                // always join the ids.
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }
            
            // 检查守卫状态（锻造师也属于守卫NPC）
            if (unit.GuardState == GuardState.Guarded)
            {
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                ECSDebug.LogWarning($"玩家在守卫状态下尝试随词条，已被服务器拦截");
                return;
            }

            // 检查NPC丢弃状态
            if (unit.NpcWeaponDropState == NpcWeaponDropState.Holding)
            {
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                ECSDebug.LogWarning($"玩家在NPC已捡起武器状态下尝试随词条，已被服务器拦截");
                return;
            }

            // 获取NPC实体
            var npc = Mgr.UnitySys.Instance.GetEntity(npcId);
            if (npc == null)
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] 找不到NPC实体: NpcId={npcId}");
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }

            // 验证NPC是否守卫锻造师（不验证smithId，因为Extra可能已经是随机词条ID）
            var npcComponent = npc.GetComponent<ClientLogic.OrchardWar.NpcComponent>();
            if (npcComponent == null || npcComponent._NpcCellData == null)
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] NPC组件或NPC数据为空: NpcId={npcId}");
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }

            // 获取NPC当前的smithId（从Extra字段读取，可能已经是随机词条ID）
            int currentSmithId = npcComponent._NpcCellData.NpcCellData.Extra;
            
            // 验证NPC是否守卫锻造师（id=12，来自ResNpcGuardStatic.NpcType）
            int npcTType = npcComponent._NpcCellData.NpcCellData.NpcStaticId;
            
            // 从NPC的静态表中查询ResNpcGuardStatic.NpcType字段（1=WeaponSmithy, 2=JewelSmelter）
            int npcType = 0;
            // Starts as a failure code so that a missing table is handled the same way as a failed
            // lookup in the check below.
            RetCode getNpcTypeRetCode = RetCode.RetFail;
            if (ConfluxHelper.CfgOchardWarNpcGuardStaticTable != null)
            {
                // Only the lookup's return code decides the next check. The npcType written in the
                // callback is not used to reject anything afterwards.
                getNpcTypeRetCode = ConfluxHelper.CfgOchardWarNpcGuardStaticTable.TryGetValue(npcTType, (cfgRes, retCode) =>
                {
                    npcType = cfgRes.Item1.NpcType;
                });
            }
            
            if (getNpcTypeRetCode != RetCode.RetOk)
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] NPC不是守卫类型或无法获取NpcType: NpcId={npcId}, NpcTType={npcTType}, 查询结果={getNpcTypeRetCode}");
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }
            
            // 从NPC的扩展属性中直接读取 UnitType（最准确的方法）
            // UnitType 在服务器创建 NPC 时就会设置到扩展属性中，这是现有的机制
            int actualUnitType = 0;
            // Only the two smith unit types are mapped. Any other unit type leaves actualUnitType
            // at 0 and falls into the final else branch, which rejects the request.
            UnitType unitType = npcComponent.unitType;
            if (unitType == UnitType.RepairWeaponSmithHit)
            {
                actualUnitType = (int)UnitType.RepairWeaponSmithHit;
            }
            else if (unitType == UnitType.SynthesisDiamondHit)
            {
                actualUnitType = (int)UnitType.SynthesisDiamondHit;
            }

            // 使用 UnitType 判断是武器锻造师还是宝石锻造师
            // GuardType.SmithWeapon 对应 UnitType.RepairWeaponSmithHit (185)
            // GuardType.SmithJewel 对应 UnitType.SynthesisDiamondHit (186)
            if (actualUnitType == (int)UnitType.RepairWeaponSmithHit)
            {
                // 武器锻造师，词条ID从 RogueListWeapon (100000) 开始
                if (currentSmithId < 100000)
                {
                    ECSDebug.LogWarning($"[CmdRerollWordEntry] 武器锻造师ID不匹配: 实际的smithId={currentSmithId} (NpcId={npcId}, NpcCellId={npcComponent._NpcCellData.NpcCellData.NpcCellId})");
                    TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                    return;
                }
            }
            else if (actualUnitType == (int)UnitType.SynthesisDiamondHit)
            {
                // 宝石锻造师，词条ID从 DiaListWeapon (120001) 开始
                if (currentSmithId < 120001)
                {
                    ECSDebug.LogWarning($"[CmdRerollWordEntry] 宝石锻造师ID不匹配: 实际的smithId={currentSmithId} (NpcId={npcId}, NpcCellId={npcComponent._NpcCellData.NpcCellData.NpcCellId})");
                    TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                    return;
                }
            }
            else
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] 无法确定锻造师类型: NpcId={npcId}, ActualUnitType={actualUnitType}, CurrentSmithId={currentSmithId}");
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }
            ECSDebug.Log($"[CmdRerollWordEntry] 锻造师验证通过: NpcId={npcId}, NpcCellId={npcComponent._NpcCellData.NpcCellData.NpcCellId}, UnitType={actualUnitType}, 当前smithId={currentSmithId}, 武器ID={weaponUniqueId}");

            var weaponMgr = unit.GetComponent<PlayerWeaponMgrComponent>();
            if (weaponMgr == null)
            {
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }
            
            // 获取武器装备
            var gun = weaponMgr.GetWeaponHolderByWeaponData(weaponUniqueId);
            if (gun == null)
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] 武器装备不存在: {weaponUniqueId}");
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }
            
            // 总是从物理背包获取最新数据，确保VisualEffect等组件引用是最新的
            var weaponData = weaponMgr._WeaponLibCom.GetWeaponOrDefault(weaponUniqueId);
            if (weaponData == null)
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] 物理背包武器数据不存在: WeaponUniqueId={weaponUniqueId}");
                TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                return;
            }

            int npcCellId = npcComponent._NpcCellData.NpcCellData.NpcCellId;
    
            // 检查SmithWord字段：获取武器对应的词条池ID（用于调试日志和验证）
            int weaponTid = weaponData.ReqStaticData.StaticTId;
            
            // 注意：SmithWord字段中存储的是静态表ID（如300001, 300002），不是词条池ID
            // 词条池ID应该从ResRougeWeaponRandom.RogeId字段获取
            // 传入武器的SmithWord字段值，方法内部会通过ResRougeWeaponRandom.GetByStaticId获取对应的词条池ID
            int smithWordStaticId = weaponData.SmithWordRougeId; // 默认使用武器的SmithWord字段值（静态表ID）
            
            // 尝试获取武器的SmithWord静态ID（可能已经被设置为静态表ID）
            // 注意：GetWeaponBaseData需要的是静态表ID，它会自动转换为词条池ID
            // 但生成的词条池ID可能不在GetWeaponBaseData支持的范围内（120001-120013）
            // 因此我们直接使用静态表ID查询词条池ID
            int smithWordStaticIdFromWeapon = smithWordStaticId; // 来自SmithWordRougeId字段
            
            // 验证武器的SmithWord字段是否已经被设置为随机词条ID（生成的词条池ID）
            // 这可能发生在之前的词条重随中，SmithWord字段被错误地设置了
            ClientLogic.ClientGlobalData.Instance.GetClientData<List<ResRougeWeaponRandom>>(ClientLogic.DataType.DtRogueWeaponRandom, ResourcePath.RogueWeaponRandom).TryGetValue((cfgs, code) =>
            {
                // Matching is by Id, and FirstOrDefault takes the first match, so duplicate Ids
                // after the first are ignored.
                var weaponRandomCfg = cfgs.Item1?.FirstOrDefault(e => e.Id == smithWordStaticId);
                if (weaponRandomCfg != null)
                {
                    // 检查SmithWord字段是否是生成的词条池ID（应该在DiaListWeapon范围内）
                    if (weaponRandomCfg.RogeId >= 120001 && weaponRandomCfg.RogeId <= 120013)
                    {
                        // SmithWord字段存储的是静态表ID
                        smithWordStaticIdFromWeapon = weaponRandomCfg.Id;
                        if (weaponRandomCfg.Id != smithWordStaticId)
                        {
                            ECSDebug.LogWarning($"[CmdRerollWordEntry] 武器SmithWord字段已经是生成的词条池ID: SmithWord静态ID={smithWordStaticIdFromWeapon}, ResRougeWeaponRandom中的RogeId={weaponRandomCfg.RogeId}, 但期望的是静态表ID，将使用静态表ID查询");
                            smithWordStaticIdFromWeapon = weaponRandomCfg.Id;
                        }
                        else
                        {
                            ECSDebug.Log($"[CmdRerollWordEntry] 武器SmithWord字段已经被设置为生成的词条池ID: SmithWord静态ID={smithWordStaticIdFromWeapon}, ResRougeWeaponRandom中的RogeId={weaponRandomCfg.RogeId}, 验证通过");
                        }
                    }
                    else
                    {
                        // SmithWord字段是静态表ID
                        smithWordStaticIdFromWeapon = smithWordStaticId;
                        ECSDebug.Log($"[CmdRerollWordEntry] 武器SmithWord字段是静态表ID: {smithWordStaticIdFromWeapon}");
                    }
                }
            });
            
            // 检查武器的SmithWord字段是否与NPC SmithId一致（使用静态表ID和词条池ID进行比较）
            // 获取NPC SmithId对应的静态表ID（用于比较）
            int npcSmithStaticId = 0;
            if (ConfluxHelper.CfgOchardWarRougeWeaponRandomRuntimeTable != null)
            {
                ConfluxHelper.CfgOchardWarRougeWeaponRandomRuntimeTable.TryGetValue(currentSmithId, (cfgRes, code) =>
                {
                    if (cfgRes.Item1 != null)
                    {
                        npcSmithStaticId = cfgRes.Item1.StaticId;
                    }
                });
            }

            // 使用静态表ID进行比较（SmithWord字段存储的是静态表ID）
            if (smithWordStaticIdFromWeapon != npcSmithStaticId && npcSmithStaticId != 0)
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] 武器SmithWord字段与NPC SmithId不一致: WeaponSmithWord静态ID={smithWordStaticIdFromWeapon}, NPC SmithId静态ID={npcSmithStaticId}, 将使用NPC的smithId进行词条重随");
                // 如果不一致，使用NPC的smithId（从词条池ID转换为静态表ID）
                smithWordStaticId = npcSmithStaticId;
            }
            else
            {
                // 如果一致或NPC SmithId为0，优先使用武器的SmithWord字段值（静态表ID）
                smithWordStaticId = smithWordStaticIdFromWeapon;
                ECSDebug.Log($"[CmdRerollWordEntry] 武器SmithWord字段与NPC SmithId一致或NPC SmithId无效: WeaponSmithWord静态ID={smithWordStaticIdFromWeapon}, NPC SmithId静态ID={npcSmithStaticId}, 使用武器的SmithWord字段值");
            }
    

            // 执行词条重随（使用武器对应的静态表ID）
            // ClientWeaponLibComponent内部会根据静态表ID查询对应的词条池ID
            List<int> newRougeIds;
            // newRougeIds is an out value and may come back null. The reply below replaces null
            // with an empty list.
            bool rerollResult = weaponMgr._WeaponLibCom.RerollWordEntryWeapon(weaponUniqueId, smithWordStaticId, npcCellId, out newRougeIds, out string errorMsg);
            
            if (!rerollResult)
            {
                ECSDebug.LogWarning($"[CmdRerollWordEntry] 词条重随失败: WeaponUniqueId={weaponUniqueId}, WeaponData.RogueTids=[{string.Join(",", weaponData.RogueTids)}]");
            }
            
            // The reroll result is sent to the client first. The coin payment is settled after
            // this send.
            TargetRerollWordEntryResult(rerollResult, weaponUniqueId, newRougeIds ?? new List<int>());

            if (rerollResult)
            {
                // 扣除铜币（使用武器tid和NPC的smithId）
                int weaponId = weaponTid;
                
                // The coin check uses the weapon's type id and the static id finally chosen above,
                // not the NPC's raw Extra value.
                ClientLogic.FeelingWordPayUtil bronze = ClientLogic.FeelingWordPayUtil.WeaponLvBronze(weaponId, smithWordStaticId);
                if (bronze.Result == false)
                {
                    weaponMgr._WeaponLibCom.RerollWordEntryWeapon(weaponUniqueId, smithWordStaticId, npcCellId, out _, out _);
                    TargetRerollWordEntryResult(false, weaponUniqueId, new List<int>());
                    return;
                }

                // 触发武器升级节拍器进度（升级武器）
                var weaponMechanics = unit.GetComponent<WeaponMechanics>();
                if (weaponMechanics != null)
                {
                    weaponMechanics.HandlerWeaponLevelBeat();
                }

                unit.MainSaveDataComponent.OnSave();
            }

        }

        /// <summary>
        /// 服务器->客户端: 词条重随结果
        /// </summary>
        [TargetRpc]
        public void TargetRerollWordEntryResult(bool result, int weaponUniqueId, List<int> rougeIds)
        {
            // Prints an empty string for a null list, so the log line never fails on null.
            ECSDebug.Log($"[TargetRerollWordEntryResult] result={result}, WeaponUniqueId={weaponUniqueId}, RougeIds=[{(rougeIds == null ? string.Empty : string.Join(",", rougeIds))}]");
        }

        #endregion

        /// <summary>
        /// GM能力：直接给武器附加词条（不走NPC，支持不限制类型）
        /// </summary>
        /// <param name="wordEntryId"></param>
        [Command]
        public void CmdGmAddCurrentWeaponWord(int wordEntryId)
        {
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null || unit.IsDead)
            {
                // A missing or dead unit gets only the chat message, with no
                // TargetGmCurrentWeaponWordResult. Later failures send both.
                var tips = Client.I18N.Builder().Key("单位不存在").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                return;
            }
            
            // 检查守卫状态（GM能力虽然不限制类型，但仍需检查游戏状态）
            if (unit.GuardState == GuardState.Guarded)
            {
                var tips = Client.I18N.Builder().Key("守卫状态下无法使用该功能").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                return;
            }

            // 检查NPC丢弃状态（GM能力虽然不限制类型，但仍需检查游戏状态）
            if (unit.NpcWeaponDropState == NpcWeaponDropState.Holding)
            {
                var tips = Client.I18N.Builder().Key("NPC已捡起武器，无法使用该功能").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                return;
            }

            var weaponMgr = unit.GetComponent<PlayerWeaponMgrComponent>();
            if (weaponMgr == null)
            {
                var tips = Client.I18N.Builder().Key("武器管理器不存在").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            
            // 获取当前使用的武器
            var currentWeapon = weaponMgr.GetWeaponHolderByWeaponData(0);
            if (currentWeapon == null)
            {
                var tips = Client.I18N.Builder().Key("当前武器不存在，请先装备武器").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
            
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            int weaponUniqueId = currentWeapon.WeaponUniqueId;

            // 总是从物理背包获取最新数据，确保VisualEffect等组件引用是最新的
            var weaponData = weaponMgr._WeaponLibCom.GetWeaponOrDefault(weaponUniqueId);
    
            if (weaponData == null)
            {
                var tips = Client.I18N.Builder().Key("武器数据异常").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            
            // 确保Operations数组存在
            if (weaponData.Operations != null && weaponData.Operations.Length < 2)
            {
                var tips = Client.I18N.Builder().Key("武器数据异常").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            
            // 执行GM词条重随
            var newRougeIds = weaponMgr._WeaponLibCom.GmRerollWordEntryWeapon( wordEntryId,out string errorMsg);
                
            if (newRougeIds == null)
            {
                var tips = Client.I18N.Builder().Key("词条赋予失败: " + errorMsg).Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, currentWeapon.WeaponUniqueId, null, 0);
                return;
            }

            // The success reply carries the weapon's whole Tid2SmithEntryIds map, or an empty map
            // if it is null, rather than the list returned above.
            TargetGmCurrentWeaponWordResult(true, weaponData.UniqueId, weaponData.Tid2SmithEntryIds ?? new Dictionary<int, int>(), weaponData.WeaponQuality);

            unit.MainSaveDataComponent.OnSave();
        }

        /// <summary>
        /// Runs on the server and does the same lookups as the GM add command, but has no
        /// guard-state or NPC drop-state checks. It removes the entry through GmDelRouge and
        /// replies with the updated entry map and quality.
        /// </summary>
        [Command]
        public void CmdGmDelCurrentWeaponWord( int wordEntryId)
        {
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null || unit.IsDead)
            {
                var tips = Client.I18N.Builder().Key("单位不存在").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                return;
            }
            
            var weaponMgr = unit.GetComponent<PlayerWeaponMgrComponent>();
            if (weaponMgr == null)
            {
                var tips = Client.I18N.Builder().Key("武器管理器不存在").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            
            // 获取当前使用的武器
            var currentWeapon = weaponMgr.GetWeaponHolderByWeaponData(0);
            if (currentWeapon == null)
            {
                var tips = Client.I18N.Builder().Key("当前武器不存在，请先装备武器").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            int weaponUniqueId = currentWeapon.WeaponUniqueId;

            // 总是从物理背包获取最新数据，确保VisualEffect等组件引用是最新的
            var weaponData = weaponMgr._WeaponLibCom.GetWeaponOrDefault(weaponUniqueId);
    
            if (weaponData == null)
            {
                var tips = Client.I18N.Builder().Key("武器数据异常").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            
            // 确保Operations数组存在
            if (weaponData.Operations != null && weaponData.Operations.Length < 2)
            {
                var tips = Client.I18N.Builder().Key("武器数据异常").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, 0, null, 0);
                return;
            }
            
            // 执行GM删除词条
            bool isSuccess = weaponMgr._WeaponLibCom.GmDelRouge(wordEntryId);
            // GmDelRouge reports success only as a bool, so the chat message cannot say why
            // deletion failed.
            if (isSuccess == false)
            {
                var tips = Client.I18N.Builder().Key("词条删除失败").Build();
                TargetShowSystemChatMessageWithArgs(connectionToClient, tips);
                TargetGmCurrentWeaponWordResult(false, currentWeapon.WeaponUniqueId, null, 0);
                return;
            }

            TargetGmCurrentWeaponWordResult(true, weaponData.UniqueId, weaponData.Tid2SmithEntryIds ?? new Dictionary<int, int>(), weaponData.WeaponQuality);

            unit.MainSaveDataComponent.OnSave();
        }

        
        /// <summary>
        /// 服务器->客户端: GM附加/删除词条结果
        /// </summary>
        [TargetRpc]
        public void TargetGmCurrentWeaponWordResult(bool result, int weaponUniqueId, Dictionary<int, int> rougeIds, int quality)
        {
            // On the client a failure is only logged. The UI event is raised only on success, so a
            // null map never reaches it.
            if (result == false)
            {
                ECSDebug.LogWarning($"[TargetGmCurrentWeaponWordResult] GM词条操作失败: WeaponUniqueId={weaponUniqueId}");
                return;
            }
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.GmCurrentWeaponWordResult, weaponUniqueId, rougeIds, quality);
        }

        /// <summary>
        /// 服务器通知客户端游戏准备就绪，设置等级显示并替代延时逻辑
        /// </summary>
        [TargetRpc]
        public void SetLevelBtn()
        {
            // 设置吸吸等级显示
            try
            {
                ClientLogic.EventSystem.Receive(ClientLogic.EventId.WeaponLibQuickListClick, transform.position);
            }
            catch (Exception e)
            {
                // The catch keeps an exception thrown by an event handler from stopping the call
                // below. Only the message is logged, not the stack.
                ECSDebug.LogError($"[PlayerNetworkEntity] 设置等级显示出错: {e.Message}");
            }
            
            ApplyPendingWeaponLevelState();
        }

        #region 战斗结束结算逻辑

        /// <summary>
        /// 客户端->服务器:游戏结束
        /// 战斗结算Command
        /// </summary>
        /// <param name="nERea"></param>
        [Command]
        public void CmdGameFinished(FAUnitMode.GFReason nERea)
        {
            ECSDebug.Log($"[CmdGameFinished] 收到结束游戏Command nERea=[{nERea}]");

            var operationUnit = UnitMgr.Instance.GetOperationUnit();
            if (operationUnit == null)
            {
                ECSDebug.Log("[CmdGameFinished] Error 结束游戏Command没拿到操作对象");
                return;
            }

            var level = operationUnit.Level;
            var missionState = level.CurMissionState;
            ECSDebug.Log($"[CmdGameFinished] 收到结束游戏Command MissionState=[{missionState}]");
            // Makes repeated calls harmless. A second finish request, or one arriving after
            // another path has already ended the mission, returns before any reward is built or
            // sent.
            if (missionState == FAUnitMode.MissionState.GameEnd)
            {
                ECSDebug.Log($"[CmdGameFinished] 任务已经结束,不再执行任何结束逻辑");
                return;
            }

            //设置任务状态
            level.CurMissionState = FAUnitMode.MissionState.GameEnd;
            level.EndType = nERea;

            //填充show数据
            var levelReward = level.ToLevelReward(nERea);
            UpdateAccountData(level, levelReward);

            ClientLogic.WeaponUtil.OnEndGame();

            //发送结算结果
            TargetSettlement(levelReward, operationUnit.Attr);
            // OnMissionEnd comes after the settlement RPC, so the client is sent its rewards
            // before mission teardown starts on the server.
            Mgr.GameSys.Get<FAMissionMgr>().OnMissionEnd();
        }
        
        [TargetRpc]
        public void SetRewardMode(bool isRewardMode)
        {
            
            // Stores the flag in client global data under the Reward type, where other client code
            // can read it later.
            ClientLogic.ClientGlobalData.Instance.SetClientData(ClientLogic.DataType.Reward, isRewardMode);
        }

        [TargetRpc]
        public void ShowNoRewardTip()
        {
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.OpenUI, Client.StringId.TipDefenseFail);
           
        }

        #endregion

        /// <summary>
        /// Runs on the server. It needs an operation unit to exist, then forwards nFromType to the
        /// current mission's pause. With no mission it does nothing.
        /// </summary>
        [Command]
        public void CmdPauseGame(int nFromType)
        {
            ECSDebug.Log($"[CmdPauseGame] GameLogic Server CmdPauseGame nFromType [{nFromType}]");
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null)
            {
                return;
            }

            if (FAMissionMgr.Instance.CurMission != null)
            {
                FAMissionMgr.Instance.CurMission.MissionPause(nFromType);
            }
        }

        /// <summary>
        /// The server-side counterpart to CmdPauseGame. It resumes the current mission if there is
        /// one, with the same unit check first.
        /// </summary>
        [Command]
        public void CmdResume()
        {
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null)
            {
                return;
            }
            if (FAMissionMgr.Instance.CurMission != null)
            {
                FAMissionMgr.Instance.CurMission.MissionResume();
            }
        }

        /// <summary>
        /// Clears the unit's battle-menu flag before the mission is told the unit stepped out, so
        /// mission code sees the flag already false.
        /// </summary>
        [Command]
        public void CmdStepOut()
        {
            ECSDebug.Log($"{this.name}步出");
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit == null)
            {
                ECSDebug.Log($"{this.name}步出没有operationUnit");
                return;
            }
            
            unit.IsInBattlemenuUI = false;
            if (FAMissionMgr.Instance.CurMission != null)
            {
                // The mission identifies the unit by its UniqueId.
                FAMissionMgr.Instance.CurMission.StepOut(unit.UniqueId);
            }
        }

        [TargetRpc]
        public void TargetOpenRoomRetUI(FAModelStoreShowData storeShowData)
        {
            ECSDebug.Log($"逃生结算-打开[逃生结算-队友]Net.服务器发TargetRPC给Owner(客)");
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.OpenRoomRetUI, storeShowData);
        }

        /// <summary>
        /// Runs on the server. The save snapshot is finished first, then the game stage is reset,
        /// in that order. Without the stage reset, the comments below say a later death would not
        /// trigger settlement.
        /// </summary>
        [Command]
        public void CmdContinueChallange()
        {
            ECSDebug.Log($"[CmdContinueChallange]");
            //主角色清除战斗存档的快照(因为战斗已经真正结束,不允许回滚)
            var unit = UnitMgr.Instance.GetOperationUnit();
            if (unit != null)
            {
                unit.MainSaveDataComponent.OnFinishGame();
            }

            //战抗中可以重新再开一局,这里需要重置游戏阶段到游戏中
            //(不然主角色DeadStageComponent.State=0，OnLocalCharacterDead结算不会被执行)
            BattleResultMgr.Inst.EnterGameModeStage(ClientLogic.EventSystem);
        }

        [Command]
        public void CmdSaveData()
        {
            ECSDebug.Log($"[CmdSaveData]");
            // Saves only when SaveDataHelper allows saving on leave. Otherwise the request is
            // dropped without a reply.
            if (SaveDataHelper.IsSaveWhenLeave())
            {
                ClientLogic.EventSystem.Receive(ClientLogic.EventId.SaveGameData);
            }
        }

        [TargetRpc]
        public void TargetSetWeaponClipSize(int pos, int clipSize)
        {
            // Passes slot and clip size to an event handled once loading is done.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.SetWeaponClipSizeOnLoadDone, pos, clipSize);
        }

        [TargetRpc]
        public void TargetStartSaveData()
        {
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.StartSaveData);
        }

        [Command]
        public void CmdSingleModePauseAI(bool pauseAI)
        {
            // Forwards the pause flag to the single-mode NPC handler. No unit or mission check is
            // made first.
            NpcSingleModeHandler.Instance.IsPauseAI(pauseAI);
        }

        #region 庄园保卫战

        /// <summary>
        /// Writes every initial orchard-defence value straight into the OrchardWarNetHandler
        /// singleton. Nothing is raised as an event, so the UI has to read these fields itself.
        /// </summary>
        [TargetRpc]
        public void TargetOrchardWarInit(int totalSec, long totalHurt, int lvl, int exp, int maxExp,
            long protectedHp, long protectedMaxHp)
        {
            var ins = ClientLogic.OrchardWar.OrchardWarNetHandler.Instance;
            ins.TotalSec = totalSec;
            ins.TotalHurt = totalHurt;
            ins.CurLvl = lvl;
            ins.CurExp = exp;
            ins.MaxExp = maxExp;
            ins.ProtectedCurHp = protectedHp;
            ins.ProtectedMaxHp = protectedMaxHp;
        }

        [TargetRpc]
        public void TargetOrchardWarShowDefenceNote(float noteSec, int totalSec, string protectedName)
        {
            // The hh:mm:ss format shows only the hours part of the span. For example, 3725 seconds
            // becomes 01:02:05, and a total of a day or more drops the day count.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.UpdateTotalTime,
                TimeSpan.FromSeconds(totalSec).ToString("hh\\:mm\\:ss"));
            // Shows the defence note with its display time and the protected target's name. The
            // total time above is updated first.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.SetDefenceNoteShow, true, noteSec, protectedName);
        }

        /// <summary>
        /// Converts three second counts into hh:mm:ss strings and sends one event for each. Each
        /// string is built the same way as in the defence-note RPC.
        /// </summary>
        [TargetRpc]
        public void TargetOrchardWarUpdateTime(int leftSec, int staySec, int nextRewardSec)
        {
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.UpdateLeftTime,
                TimeSpan.FromSeconds(leftSec).ToString("hh\\:mm\\:ss"));
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.UpdateTotalTime,
                TimeSpan.FromSeconds(staySec).ToString("hh\\:mm\\:ss"));
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.UpdateNextRewardTime,
                TimeSpan.FromSeconds(nextRewardSec).ToString("hh\\:mm\\:ss"));
        }

        [TargetRpc]
        public void TargetOrchardWarUpdateDamage(long totalHurt)
        {
            // Damage is sent as a string formatted by ToWWZNumberString, not as the raw long.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.UpdateTotalDamage, totalHurt.ToWWZNumberString());
        }

        [TargetRpc]
        public void TargetOrchardWarUpdateProtectedHp(long curHp, long maxHp)
        {
            // Unlike damage, the protected HP values are forwarded as raw longs, leaving any
            // formatting to the handler.
            ClientLogic.EventSystem.Receive(ClientLogic.EventId.UpdateProtectedHp, curHp, maxHp);
        }

        #endregion
    }
}
