/*
 * Server-side handlers for requests from the owning client of a partner entity: debug commands
 * that spawn monsters, trigger element events and set GM state, plus weapon-library operations
 * that move weapons between drops, equipped slots, the player's stored weapons and the in-game
 * library. Every method carries Mirror's [Command] attribute, so a client call runs on the server
 * against the shared m_gamePlay and m_partner state. The debug handlers check readiness step by
 * step and return at the first missing piece. They report failures through logging helpers and
 * successes through TargetOpenHintMsgUI. The weapon handlers build a WeaponLibraryInfo and report
 * the outcome through Target-prefixed replies.
 */
using System.Collections.Generic;
using Battle.Grpc;
using Cysharp.Threading.Tasks;
using GHGameKit;
using Mirror;
using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Linq;


namespace JalveDex
{
    public partial class PartnerNetworkEntity : CharacterNetworkEntity
    {
        /// <summary>
        /// Acts only when the current game is an FAUnitMode; for any other mode the as-cast yields
        /// null and the null-conditional call does nothing.
        /// </summary>
        [Command]
        private void CmdGiveUp() {
            FAUnitMode unitMode = m_gamePlay.m_game as FAUnitMode;
            unitMode?.PartnerGiveUp(this);
        }
        
        /// <summary>
        /// Stores the client-supplied int as lastShootOverFlowTime on the partner's weapon system,
        /// replacing the previous value.
        /// </summary>
        [Command]
        private void CmdLastShootTime(int lastShootTime)
        {
            m_partner.m_pWeaponSystem.lastShootOverFlowTime = lastShootTime;
        }
        
        
        
        /// <summary>
        /// Forwards a simulated leave to the FAUnitMode; in any other mode the cast yields null and
        /// nothing happens.
        /// </summary>
        [Command]
        private void CmdLeaveGame()
        {
            FAUnitMode unitMode = m_gamePlay.m_game as FAUnitMode;
            unitMode?.OnSimulateLeaveGame();
        }





        /// <summary>
        /// Spawns one monster at a position and rotation chosen by the caller. Checks run in order:
        /// force in range, gameplay objects present, then monster id in DRCPNMonster.m_szDict. The
        /// first failure logs and returns, so nothing is created. The force check needs no game
        /// state; if ForceType.End were 3, forces -1 and 3 are rejected and the log shows
        /// validRange=[0,2].
        /// </summary>
        [Command]
        private void CmdCreateMonster(int nMonsterID, int nLevel, ForceType forceType, Vector3 pos, int nRota)
        {
            if ((int)forceType < 0 || (int)forceType >= (int)ForceType.End)
            {
                Debug.LogError($"GM create monster failed. invalid force. monsterId={nMonsterID}, force={(int)forceType}, validRange=[0,{(int)ForceType.End - 1}]");
                return;
            }

            if (m_gamePlay == null || m_gamePlay.m_game == null || m_gamePlay.m_npcManager == null)
            {
                Debug.LogError($"GM create monster failed. gameplay not ready. monsterId={nMonsterID}, level={nLevel}, force={forceType}, pos={pos}");
                return;
            }

            if (!DRCPNMonster.m_szDict.TryGetValue(nMonsterID, out var monsterData) || monsterData == null)
            {
                Debug.LogError($"GM create monster failed. monster config not found, please check GM input or Monster.xlsx. monsterId={nMonsterID}, level={nLevel}, force={forceType}, mode={m_gamePlay.m_game.GameMode}, pos={pos}, rota={nRota}");
                return;
            }

            // Wave ids of -1 are passed here, unlike the last-wave path below, which passes the
            // real waveId.
            var monsterCreateData = new WaveMonsterData(-1, -1);
            monsterCreateData.InitData(MonsterFrom.GM, 0, -1);
            // A level of 0 takes the mode's level for this monster from GetMonsterLvl; any other
            // value, negatives included, is used as given.
            nLevel = nLevel == 0 ? m_gamePlay.m_game.GetMonsterLvl(nMonsterID) : nLevel;

            Debug.Log($"GM create monster. monsterId={nMonsterID}, level={nLevel}, force={forceType}, mode={m_gamePlay.m_game.GameMode}, pos={pos}, rota={nRota}");
            m_gamePlay.m_npcManager.CreateMonster(nMonsterID, nLevel, forceType, monsterCreateData, pos, nRota, 0);
        }

        /// <summary>
        /// Spawns a monster in front of the partner with the attribute bonuses of the most recently
        /// completed wave, and only in FAUnitMode. Each readiness check logs a reason through
        /// LogGmCreateLastWaveMonsterFailed and returns. The body sits in a try, so an exception
        /// from a config lookup or from creation is logged and reported the same way instead of
        /// leaving the command handler.
        /// </summary>
        [Command]
        private void CmdCreateMonsterWithLastWaveBonus(int nMonsterId)
        {
            try
            {
                if (m_gamePlay == null || m_gamePlay.m_room == null || m_gamePlay.m_game == null ||
                    m_gamePlay.m_npcManager == null)
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId, "gameplay not ready");
                    return;
                }

                FAUnitMode unitMode = m_gamePlay.m_game as FAUnitMode;
                // Both the GameMode value and the runtime type must match; either mismatch rejects
                // the request.
                if (m_gamePlay.m_game.GameMode != GameMode.FAUnitMode || unitMode == null)
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId,
                        $"current mode is not mainline. mode={m_gamePlay.m_game.GameMode}");
                    return;
                }

                if (m_partner == null || unitMode.m_pCRulePCtrl == null)
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId, "mainline runtime not ready");
                    return;
                }

                if (!DRCPNMonster.m_szDict.TryGetValue(nMonsterId, out var monsterData) || monsterData == null)
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId, "monster config not found, please check Monster.xlsx");
                    return;
                }

                // failReason comes from the wave controller and is passed on unchanged, so the log
                // shows why no completed wave was found.
                if (!unitMode.m_pCRulePCtrl.TryGetLastCompletedMonsterWave(out var waveId, out var waveCfg,
                        out var failReason))
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId, failReason);
                    return;
                }

                if (unitMode.CurGMCfg == null || unitMode.CurFNode == null)
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId, "mainline wave config context not ready");
                    return;
                }

                // The bonus table is keyed by three values: the topology id of the current GM
                // config, the depth of the current node, and the wave id.
                var waveAttrCfg = DRCPNMGBAttAddCfg.GetCfg(unitMode.CurGMCfg.TPId, unitMode.CurFNode.m_nDepth, waveId);
                if (waveAttrCfg == null)
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId,
                        $"wave bonus config not found, please check MGBAttAddCfg.xlsx. topology={unitMode.CurGMCfg.TPId}, depth={unitMode.CurFNode.m_nDepth}, wave={waveId}");
                    return;
                }

                // Attributes are built in layers: the base addition for this wave group and
                // monster, then the wave's extra attributes, then the mode-wide monster
                // attributes. Each AddExtraBasicAttData call takes the previous result, so all
                // three layers end up in attrData.
                var attrData = DRCPNFAMGBasicAttr.GetAddAttr(waveCfg.Id, nMonsterId);
                attrData = DRCPNAttrInfo.AddExtraBasicAttData(attrData, waveAttrCfg.m_szAttrInfo);
                attrData = DRCPNAttrInfo.AddExtraBasicAttData(attrData, unitMode.GameModeMonsterAttr());

                // The spawn point is 5 units along the partner's facing from GetTSPos. If its
                // height is above 1000, the room's m_deltaY is subtracted; for example y=1012 with
                // m_deltaY=1000 becomes 12. Heights of 1000 or less are left alone.
                Vector3 spawnPos = m_partner.GetTSPos() + m_partner.transform.forward * 5.0f;
                if (spawnPos.y > 1000.0f)
                {
                    spawnPos.y -= m_gamePlay.m_room.m_deltaY;
                }

                int nRota = (int)m_partner.transform.eulerAngles.y;
                // The creation effect is forced if the current scene asks for it for this wave or
                // if the bonus config's m_nPCreateEff is positive; a null CurURScn removes only
                // the first source.
                bool forceCreateEffect = unitMode.CurURScn != null && unitMode.CurURScn.ForcePlayCreateEff(waveId);
                forceCreateEffect = forceCreateEffect || waveAttrCfg.m_nPCreateEff > 0;
                var monsterCreateData = new WaveMonsterData(waveId, -1);
                monsterCreateData.InitData(MonsterFrom.GM, 0, -1);

                // Unlike CmdCreateMonster, this path builds the monster data first and spawns it
                // separately, so a null result is caught before anything is created. The logic
                // level and the shown level both come from the bonus config, and the force is the
                // mode's DefenceForce, not a value from the caller.
                var monster = m_gamePlay.m_npcManager.CreateMonsterData(nMonsterId, waveAttrCfg.m_nLogicMLvl,
                    unitMode.DefenceForce, monsterCreateData, spawnPos, nRota, -1, waveCfg.Id, waveId, null, 0,
                    attrData, waveAttrCfg.m_nMonsterLvl, forceCreateEffect);
                if (monster == null)
                {
                    LogGmCreateLastWaveMonsterFailed(nMonsterId, "create monster data returned null");
                    return;
                }

                m_gamePlay.m_npcManager.CreateMonster(monster);

                // On success the details, including the room y offset that may have been applied,
                // go to the caller as a hint message rather than only to the log.
                string successMessage =
                    $"GM create last-wave monster success. monsterId={nMonsterId}, wave={waveId}, groupId={waveCfg.Id}, logicLevel={waveAttrCfg.m_nLogicMLvl}, showLevel={waveAttrCfg.m_nMonsterLvl}, spawnPos={spawnPos}, roomDeltaY={m_gamePlay.m_room.m_deltaY}";
                TargetOpenHintMsgUI(successMessage);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                LogGmCreateLastWaveMonsterFailed(nMonsterId, $"exception={e.Message}");
            }
        }

        /// <summary>
        /// Triggers one element event by config id in FAUnitMode. Checks go gameplay, mode, event
        /// manager, then config. The manager's TryGmActiveFAEleEvt makes the final decision and
        /// supplies the failure reason. Exceptions are caught and reported like any other failure.
        /// </summary>
        [Command]
        private void CmdGmActiveFAEleEvt(int evtId)
        {
            try
            {
                if (m_gamePlay == null || m_gamePlay.m_game == null)
                {
                    LogGmActiveFAEleEvtFailed(evtId, "gameplay not ready");
                    return;
                }

                if (!(m_gamePlay.m_game is FAUnitMode unitMode))
                {
                    LogGmActiveFAEleEvtFailed(evtId, $"current mode is not FAUnitMode. mode={m_gamePlay.m_game.GameMode}");
                    return;
                }

                if (unitMode.m_evtEleMgr == null)
                {
                    LogGmActiveFAEleEvtFailed(evtId, "event manager not ready");
                    return;
                }

                var evtCfg = DRCPNFAEleEvt.GetCfgData(evtId);
                if (evtCfg == null)
                {
                    LogGmActiveFAEleEvtFailed(evtId, "FAEleEvt config not found, please check FAEleEvt.xlsx");
                    return;
                }

                if (!unitMode.m_evtEleMgr.TryGmActiveFAEleEvt(evtCfg, out var failReason))
                {
                    LogGmActiveFAEleEvtFailed(evtId, failReason);
                    return;
                }

                string successMessage = $"GM active FAEleEvt success. evtId={evtId}, type={evtCfg.m_nType}, mode={m_gamePlay.m_game.GameMode}";
                TargetOpenHintMsgUI(successMessage);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                LogGmActiveFAEleEvtFailed(evtId, $"exception={e.Message}");
            }
        }

        

        /// <summary>
        /// GM state changes only when a game exists and reports IsGMMode; otherwise the request is
        /// dropped with no log or reply. The int is cast to GMStateType exactly as sent.
        /// </summary>
        [Command]
        void CmdSetGMState(int type, bool bState) {
            if (m_gamePlay.m_game != null && m_gamePlay.m_game.IsGMMode()) m_gamePlay.m_game.gmModeDataMgr.SetGMState((GMStateType)type, bState);
        }

        /// <summary>
        /// Same gate as CmdSetGMState, but stores an int value for the state type.
        /// </summary>
        [Command]
        void CmdSetGMStateInt(int type, int nValue) {
            if (m_gamePlay.m_game != null && m_gamePlay.m_game.IsGMMode()) m_gamePlay.m_game.gmModeDataMgr.SetGMStateInt((GMStateType)type, nValue);
        }

        /// <summary>
        /// Does nothing if the partner or its skill controller is missing.
        /// </summary>
        [Command]
        void CmdClearSkillCD() {
            if (m_partner  != null && m_partner.m_pSkillCon != null)
            {
                //技能cd清零
                m_partner.m_pSkillCon.OnUpdateCd(100);

            }
        }
        

       
        /// <summary>
        /// Moves a dropped weapon, found by its drop uid, into the in-game weapon library. The
        /// entry takes id, enhancement level and entry keys from the drop's weapon data. It starts
        /// with equip slot -1, the refine count from weapon_Maximum, the current timestamp and no
        /// etching. The entry is added and the drop updated only when CanAddWeaponLibraryInfo
        /// passes. The reply is sent either way, with -1 as position and the drop id, the reverse
        /// of the slot overload below. An unknown uid sends no reply.
        /// </summary>
        [Command]
        public void CmdAddWeaponLibraryInfo(uint dropUId)
        {
            try
            {
                if (m_partner.m_dropItemMgr.m_dropItems.TryGetValue(dropUId, out var itemData))
                {
                    var dropWeaponItemData = itemData as DropWeaponItemData;
                    var libInfo = new WeaponLibraryInfo();
                    libInfo.weaponDefId = dropWeaponItemData.pWeaponData.weaponXml.m_nWeaponId;
                    libInfo.weaponLevel = dropWeaponItemData.pWeaponData.enHanCementLevel;
                    libInfo.worldEntitys =dropWeaponItemData.pWeaponData.GetWordEntries().Keys.ToArray();
                    libInfo.equipSlot = -1;
                    libInfo.RemainRefine = DRCPNPublicParam.m_pPublicParam.weapon_Maximum;
                    libInfo.ownerTime = Fun.GetTimeStamp();
                    libInfo.hasEtching = false;
                    var bSuccess = m_partner.m_pData.weaponLibraryMgr.CanAddWeaponLibraryInfo(libInfo);
                    if (bSuccess)
                    {
                        m_partner.m_pData.weaponLibraryMgr.OnAddWeaponLibraryInfo(libInfo);
                        m_partner.m_dropItemMgr.UpDateDropData(itemData.m_nDropId);
                    }

                    TargetAddWeaponLibraryInfo(-1, itemData.m_nDropId, bSuccess);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
        }
        
        /// <summary>
        /// Overload for a weapon at an equipped position, which keeps the weapon's own etching
        /// flag. After a successful add, it links the weapon to the new entry through
        /// gameWeaponUid, flags it as in the library and writes it back with SetWeaponAtPosition.
        /// libInfo.uid is read only after OnAddWeaponLibraryInfo has run. A position that is not in
        /// weaponDic sends no reply.
        /// </summary>
        [Command]
        public void CmdAddWeaponLibraryInfo(int pos)
        {
            try
            {
                if (m_partner.m_pData.weaponDic.ContainsKey(pos))
                {
                    var itemData = m_partner.m_pData.weaponDic[pos];
                  
                    var libInfo = new WeaponLibraryInfo();
                    libInfo.weaponDefId = itemData.weaponXml.m_nWeaponId;
                    libInfo.weaponLevel = itemData.enHanCementLevel;
                    libInfo.worldEntitys = itemData.GetWordEntries().Keys.ToArray();
                    libInfo.equipSlot = -1;
                    libInfo.RemainRefine = DRCPNPublicParam.m_pPublicParam.weapon_Maximum;
                    libInfo.ownerTime = Fun.GetTimeStamp();
                    libInfo.hasEtching = itemData.hasEtching;
                    var bSuccess = m_partner.m_pData.weaponLibraryMgr.CanAddWeaponLibraryInfo(libInfo);
                    if (bSuccess)
                    {
                        m_partner.m_pData.weaponLibraryMgr.OnAddWeaponLibraryInfo(libInfo);
                        itemData.gameWeaponUid = libInfo.uid;
                        itemData.isWeaponLibrary = true;
                        m_partner.m_pData.SetWeaponAtPosition(pos, itemData,true);
                    }

                    TargetAddWeaponLibraryInfo(pos, -1,bSuccess);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Every path ends with a reply: each failure sends an empty list. On success a new List
        /// copied from the library list is sent, so later additions to or removals from the
        /// manager's list do not change the reply's list.
        /// </summary>
        [Command]
        public void CmdRequestGameWeaponLibraryList()
        {
            var emptyList = new List<WeaponLibraryInfo>();
            if (m_partner == null)
            {
                GHLog.Error("CmdRequestGameWeaponLibraryList failed: partner is null.");
                TargetGetWeaponLibraryList(emptyList);
                return;
            }

            if (m_partner.m_pData == null)
            {
                GHLog.Error($"CmdRequestGameWeaponLibraryList failed: partner data is null. partner={m_partner.name}");
                TargetGetWeaponLibraryList(emptyList);
                return;
            }

            if (m_partner.m_pData.weaponLibraryMgr == null)
            {
                GHLog.Error($"CmdRequestGameWeaponLibraryList failed: weapon library manager is null. partner={m_partner.name}");
                TargetGetWeaponLibraryList(emptyList);
                return;
            }

            var sourceList = m_partner.m_pData.weaponLibraryMgr.weaponLibraryInfoList;
            if (sourceList == null)
            {
                GHLog.Error($"CmdRequestGameWeaponLibraryList failed: weapon library list is null. partner={m_partner.name}");
                TargetGetWeaponLibraryList(emptyList);
                return;
            }

            TargetGetWeaponLibraryList(new List<WeaponLibraryInfo>(sourceList));
        }

        /// <summary>
        /// Builds one TakeWeaponLibraryInfo per stored weapon in the player data. Each one is
        /// marked with whether its WId is already in the in-game library. The list is sent with
        /// npcBornId passed back unchanged; an empty weaponInfo gives an empty list.
        /// </summary>
        [Command]
        public void CmdOpenTakeWeaponLibrary(int npcBornId)
        {
            var playerData = m_partner.m_pData.m_playerData;
            List<TakeWeaponLibraryInfo> weaponLibraryInfoList = new List<TakeWeaponLibraryInfo>();
            foreach (var weaponData in playerData.weaponInfo)
            {
                var takeWeaponLibraryInfo = new TakeWeaponLibraryInfo();
                takeWeaponLibraryInfo.uid = weaponData.WId;
                takeWeaponLibraryInfo.weaponDefId = weaponData.WeaponId;
                takeWeaponLibraryInfo.weaponLevel = weaponData.Level;
                takeWeaponLibraryInfo.worldEntitys = weaponData.Lexicons.ToArray();
                takeWeaponLibraryInfo.isGameWeaponLib = m_partner.m_pData.weaponLibraryMgr.IsInGameWeaponLibraryByWId(weaponData.WId);
                takeWeaponLibraryInfo.ownerTime = weaponData.UpdateTime;
                weaponLibraryInfoList.Add(takeWeaponLibraryInfo);
            }
            TargetOpenTakeWeaponLibrary(weaponLibraryInfoList,  npcBornId);
        }

        /// <summary>
        /// Handles taking a stored weapon, chosen by uid, through the armoury NPC identified by
        /// npcBornId. m_szConsume is read as pairs of currency id and required amount. For example,
        /// {5, 100, 7, 20} requires at least 100 of currency 5 and 20 of currency 7 in m_coins. A
        /// missing or short currency logs and returns before any weapon work.
        /// </summary>
        [Command]
        public void CmdTakeWeaponToGame(string uid,int npcBornId)
        {
            try
            {
                if (!TryGetWeaponArmouryByNpcBornId(npcBornId, out var armoury))
                {
                    return;
                }

                for (int i = 0; i < armoury.m_szConsume.Length; i += 2)
                {
                    if (m_coins.ContainsKey(armoury.m_szConsume[i]))
                    {
                        if (m_coins[armoury.m_szConsume[i]] < armoury.m_szConsume[i + 1])
                        {
                            GHLog.Error($"货币不足 货币id:{armoury.m_szConsume[i]}");
                            return;
                        }
                        
                    }
                    else
                    {
                        GHLog.Error($"不存在货币 货币id:{armoury.m_szConsume[i]}");
                        return;
                    }
                }
                
                var playerData = m_partner.m_pData.m_playerData;
                SSWeaponRes weaponRes = null;
                // Linear search by WId; the first match wins.
                foreach (var weaponData in playerData.weaponInfo)
                {
                    if (uid == weaponData.WId)
                    {
                        weaponRes = weaponData;
                        break;
                    }
                }

                // Unlike the other paths, this entry keeps the stored weapon's own refine count,
                // timestamp and etching flag, and records its WId in outWeaponLibraryWid. The
                // current library list and the new entry are sent together; the entry is not added
                // to the manager here.
                var libInfo = new WeaponLibraryInfo();
                libInfo.weaponDefId = weaponRes.WeaponId;
                libInfo.weaponLevel = weaponRes.Level;
                libInfo.worldEntitys = weaponRes.Lexicons.ToArray();
                libInfo.equipSlot = -1;
                libInfo.outWeaponLibraryWid = weaponRes.WId;
                libInfo.RemainRefine = weaponRes.RemainRefine;
                libInfo.ownerTime = weaponRes.UpdateTime;
                libInfo.hasEtching = weaponRes.IsEtched;
                TargetTakeWeaponToGame(m_partner.m_pData.weaponLibraryMgr.weaponLibraryInfoList,
                    libInfo, npcBornId);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
