/*
 * Runs one battle instance on a Mirror server, from setup to teardown. Initialize links the room
 * to its scene, its BattleRoomNetworkEntity and a new GamePlay, and gives the room its own Y band.
 * Each frame, Update advances the room clock, drives gamePlay, and expires the room once it has
 * had no connected player for long enough. OnPlayerJoin creates a Partner or reattaches an
 * existing one, and OnCreatePartner registers that player with gamePlay and starts the reward
 * energy pre-cost. OnPlayerDisconnect pauses the fight and strips client authority. OnRemoveAsync
 * saves, waits for the result report, refunds, disconnects, ends the game, destroys the player
 * objects and releases the scene, in that order.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System;
using System.Linq;
using System.Threading.Tasks;
using DG.Tweening;
using Cysharp.Text;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;
using JalveDex;
using Battle.RpcService;
using Battle.Grpc;
using Google.Protobuf.Collections;

namespace Battle
{
    /// <summary>
    /// Represents a single battle room/instance
    /// </summary>
    public class BattleRoom : MonoBehaviour
    {
        /// <summary>
        /// Not serialized by Unity. It is set in Initialize and reset to a default Scene in
        /// OnRemoveAsync, after which the IsValid check in OnPlayerJoin turns away every join.
        /// </summary>
        [NonSerialized]
        public Scene scene;

        /// <summary>
        /// 每个战斗房间Y轴上的间隔,玩家和敌方物体都不会超过这个Y轴范围
        /// </summary>
        public const int boundsY = 1000;

        /// <summary>
        /// Game logic
        /// </summary>
        public GamePlay gamePlay;

        /// <summary>
        /// Room data
        /// </summary>
        public BattleRoomData roomData;

        /// <summary>
        /// Room status
        /// </summary>
        public RoomStatus m_status;

        /// <summary>
        /// Is paused
        /// </summary>
        public bool IsPause;
        /// <summary>
        /// Sum of the frame deltas seen while the room is neither paused nor expired. It is copied
        /// to the network entity every frame.
        /// </summary>
        public float time;

        /// <summary>
        /// Keyed by user id. It is filled by OnPlayerJoin, read by OnCreatePartner and
        /// OnRemoveAsync, and cleared during removal.
        /// </summary>
        public Dictionary<long, Partner> playerAgents;

        /// <summary>
        /// Connected players
        /// </summary>
        private HashSet<long> m_pConnectedPlayers = new HashSet<long>();
        /// <summary>
        /// Update reads this to decide whether the empty-room expiry timer runs.
        /// </summary>
        public int ConnectedPlayerCount => m_pConnectedPlayers?.Count ?? 0;


        // key is userId, value is NetworkIdentity list
        public Dictionary<long, HashSet<NetworkIdentity>> m_pOwnedIdentitys = new Dictionary<long, HashSet<NetworkIdentity>>();

        /// <summary>
        /// Stays null when the GameObject has no BattleRoomNetworkEntity. In that case Initialize
        /// logs an error instead of finishing setup.
        /// </summary>
        public BattleRoomNetworkEntity m_pRoomNetworkEntity;

        /// <summary>
        /// 战斗房间的Y轴偏移量，每个房间Y轴分开，保证物体不会溢出
        /// </summary>
        public int m_deltaY;

        /// <summary>
        /// 房间过期时间
        /// </summary>
        private float m_expiredTime;

        /// <summary>
        /// 已经处理过过期
        /// </summary>
        private bool m_bHasExpired = false;

        /// <summary>
        /// Must run before the other members are used. If the network entity component is missing,
        /// only roomData and scene are set, so gamePlay stays null and Update returns before
        /// running any game logic.
        /// </summary>
        public void Initialize(Scene scene, BattleRoomData roomData)
        {
            this.roomData = roomData;
            this.scene = scene;

            var brne = GetComponent<BattleRoomNetworkEntity>();
            if(brne != null)
            {
                brne.OnInitialize();
                m_pRoomNetworkEntity = brne;
                transform.SetPositionAndRotation(Vector3.zero, Quaternion.identity);
                m_status = RoomStatus.Waiting;

                gameObject.AddComponent<TimerTaskUtil>();
                // Places each scene index in its own band. Example: sceneIndex 0 gives (0+2)*1000
                // = 2000 and sceneIndex 3 gives 5000. Adjacent indices are exactly boundsY apart,
                // and the default sceneIndex of -1 would give 1000.
                m_deltaY = (roomData.sceneIndex + 2) * boundsY;
                // Copies the offset to the networked entity so clients see the same band.
                m_pRoomNetworkEntity.Networkm_deltaY = m_deltaY;

                // GamePlay receives this room, so roomData, the network entity and the offset must
                // already be set.
                gamePlay = new GamePlay(this);

                BattleRoomIsolationChecker.CheckRoomInitialized(this, "BattleRoom.Initialize");
                playerAgents = new Dictionary<long, Partner>();

                // A new set on each Initialize, so no connection state carries over from a
                // previous use of the component.
                m_pConnectedPlayers = new HashSet<long>(3);
                m_bHasExpired = false;

                // Seeds one empty authority set per expected player, so the lookups in
                // OnPlayerJoin and OnPlayerDisconnect find a set for every listed uid.
                m_pOwnedIdentitys = new Dictionary<long, HashSet<NetworkIdentity>>();
                foreach (var player in roomData.players)
                {
                    m_pOwnedIdentitys.Add(player.Key, new HashSet<NetworkIdentity>());
                }
            } else {
                BLog.Error("{0}.{1} 房间数据初始化失败.", nameof(BattleRoom), nameof(Initialize));
            }
           
        }

        void Update()
        {
            // Once the room is expired, ticking stops, which keeps RemoveRoomFromExpire from being
            // called again.
            if (IsPause || m_bHasExpired) return;

            float deltaTime = Time.deltaTime;
            time += deltaTime;
            if (m_pRoomNetworkEntity != null)
                m_pRoomNetworkEntity.Networktime = time;

            // Update game logic
            if (gamePlay == null) return;
            gamePlay.OnUpdate(deltaTime);

            // The expiry timer runs only while nobody is connected, and any connected player
            // resets it to 0. Example: 60 s empty, then one join, resets the count, so the room
            // needs 90 uninterrupted empty seconds to expire.
            if (m_pConnectedPlayers.Count == 0)
            {
                m_expiredTime += deltaTime;
            }
            else if(m_expiredTime != 0)
            {
                m_expiredTime = 0;
            }

            // 房间第2分钟没有玩家连接(踢出/连接),将房间过期
            if (m_expiredTime > 90)
            {
                // The flag is set before the manager call, so later frames return early.
                m_bHasExpired = true;
                BattleRoomManager.Instance.RemoveRoomFromExpire(roomData.roomId, FAUnitMode.GFReason.ROOM_TIMEOUT);
            }
        }

        /// <summary>
        /// Remove a room and cleanup resources
        /// </summary>
        public async Task OnRemoveAsync()
        {
            // Merges the gamePlay partners with the playerAgents values, skipping nulls and
            // entries already present, so each partner is handled once.
            var partners = new List<Partner>(gamePlay.GetPartners());
            foreach (Partner partner in playerAgents.Values)
            {
                if (partner == null || partners.Contains(partner))
                {
                    continue;
                }
                partners.Add(partner);
            }

            // The save and leave handling applies only when there are partners and teamMode is 1.
            if (partners.Count > 0 && roomData.teamMode == 1)
            {
                var mode = gamePlay.m_game as FAUnitMode;
                if (mode is not null and not OrchardWarMode && gamePlay.m_szSaveDataMgr.waitSaveData != null)
                {
                    // Skips the store sync when the current config id equals the rookie level from
                    // the public params.
                    if (mode.CurFixSPCfg != null && mode.CurFixSPCfg.Id != DRCPNPublicParam.m_pPublicParam.m_nRookieLevel)
                    {
                        var json = gamePlay.m_szSaveDataMgr.SaveToJson();
                        BattleMgrClient.Instance.SyncBattleStore(gamePlay.GetPartner().m_pData.nOwnerCID, gamePlay.m_room.roomData, json);
                    }
                }

                // 如果未结算又退出了游戏则直接退出游戏
                if (mode is not null and not OrchardWarMode)
                {
                    // Leaves the game directly when still at depth 1 with no pending or loaded
                    // save data.
                    if (mode.GetDepth() == 1 && gamePlay.m_szSaveDataMgr.waitSaveData == null && !gamePlay.m_szSaveDataMgr.useSaveData)
                        mode.OnLeaveGame();
                }
            }

            RoomSnapshotLogger.LogSnapshot("BeforeGameOver", this);

            // A result report still on its way decides the refund below; frames go on meanwhile.
            while (gamePlay.m_game is FAUnitMode reportMode && !reportMode.ResultReport.IsCompleted)
            {
                // Yields one frame per check. The loop re-reads m_game each time and ends once the
                // report completes or the mode is no longer an FAUnitMode.
                await Cysharp.Threading.Tasks.UniTask.Yield();
            }

            // Refunds run only when the normal settle chain has not synced a result. Each player's
            // refund is awaited in turn.
            if (roomData != null && !roomData.roomResultSynced)
            {
                foreach (RoomPlayerData player in roomData.players.Values)
                {
                    if (player != null)
                    {
                        await player.RefundPendingOutsideShopPurchasesAsync("RoomRemoveWithoutResultSync");
                    }
                }
            }

            // Connections are dropped before OnGameOver and before the objects are destroyed.
            foreach (Partner partner in partners)
            {
                DisconnectPlayerConnection(partner);
            }
            
            gamePlay.OnGameOver();

            RoomSnapshotLogger.LogSnapshot("AfterGameOver", this);

            // 4. 销毁玩家实体并清理权限
            foreach (var partner in partners)
            {
                // Uses Unity's null check, so partners whose objects are already destroyed are
                // skipped.
                if (partner == null || partner.gameObject == null)
                {
                    continue;
                }

                partner.OnClearData();
                // Despawns the object on every client as well as on the server.
                NetworkServer.Destroy(partner.gameObject);
            }
            playerAgents.Clear();
            m_pConnectedPlayers.Clear();
            // Empties the per-player collections inside gamePlay after the agents and the
            // connection set are cleared.
            ClearGamePlayPlayerData();

            // 5. 释放场景资源
            if (roomData != null)
            {
                // Players are cleared before the scene index is handed back to the scene manager.
                roomData.players.Clear();
                BattleSceneManager.Instance.ReleaseScene(roomData.sceneIndex);
                RoomSnapshotLogger.LogRoomReleaseValidation(roomData.roomId);
            }

            // A default Scene is invalid, and a null roomData makes GetRoomPlayerData return null.
            scene = new Scene();
            roomData = null;
        }

        /// <summary>
        /// Returns without doing anything when the partner, its network entity or its connection is
        /// null.
        /// </summary>
        private void DisconnectPlayerConnection(Partner partner)
        {
            NetworkConnectionToClient connection = partner?.playerNetworkEntity?.connectionToClient;
            if (connection == null)
            {
                return;
            }

            if (connection.identity != null)
            {
                // Passes false so the player object stays alive for the destroy loop in
                // OnRemoveAsync.
                NetworkServer.RemovePlayerForConnection(connection, false);
            }
            // Disconnect runs even when the connection had no player identity.
            connection.Disconnect();
        }

        private void ClearGamePlayPlayerData()
        {
            // Every clear is null-conditional, so a partly built gamePlay is tolerated.
            if (gamePlay == null)
            {
                return;
            }
            gamePlay.m_players?.Clear();
            gamePlay.m_szStoreMgr?.Clear();
            gamePlay.m_szMChestMgr?.Clear();
            gamePlay.m_szMoneyMgr?.Clear();
            gamePlay.m_szCollectionMgr?.Clear();
            gamePlay.m_szGameOverPlayerInfos?.Clear();
        }

        /// <summary>
        /// Start the game
        /// </summary>
        public void OnGameStart()
        {
            // The GameStart status is sent before the early return, so a repeated call re-sends it
            // without restarting the game.
            m_pRoomNetworkEntity.SetGamePlayStatus(GamePlayStatus.GameStart);
            if (m_status == RoomStatus.Fighting) return;

            if (roomData != null)
            {
                // Start time as Unix seconds in UTC.
                roomData.beginTs = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }

            m_status = RoomStatus.Fighting;
            gamePlay.OnGameStart();
            BattleRoomManager.Instance.NotiyBattlMgrRoomData(this);
            RoomSnapshotLogger.LogSnapshot("AfterBattleStart", this);
        }

        /// <summary>
        /// 玩家进入房间
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="message"></param>
        public bool OnPlayerJoin(NetworkConnectionToClient conn, ServerMatchMessage message)
        {
            // Rejects the join when initialization failed or the room has already been removed,
            // since both leave gamePlay null or the scene invalid.
            if (gamePlay == null || !scene.IsValid())
            {
                UnityEngine.Debug.LogError(BattleLogContext.Line(
                    "[BattleRoom]",
                    "CreatePlayerAgent",
                    "invalid room scene",
                    BattleLogContext.Room(this),
                    $"uid={message.uid}",
                    $"connId={conn?.connectionId ?? -1}"));
                return false;
            }

            // Only uids listed in roomData.players may join.
            if (roomData == null || !roomData.players.ContainsKey(message.uid))
            {
                UnityEngine.Debug.LogWarning(BattleLogContext.Line(
                    "[BattleRoom]",
                    "OnPlayerJoin",
                    "invalid player",
                    BattleLogContext.Room(this),
                    $"uid={message.uid}",
                    $"connId={conn?.connectionId ?? -1}"));
                return false;
            }

            // 如果房间在已开始状态
            if (m_status == RoomStatus.Fighting)
            {
                // During a fight the join is treated as a reconnect, and the agent created earlier
                // with its network entity must still exist.
                if (!playerAgents.TryGetValue(message.uid, out Partner existedPartner) || existedPartner?.playerNetworkEntity == null)
                {
                    UnityEngine.Debug.LogError(BattleLogContext.Line(
                        "[BattleRoom]",
                        "OnPlayerJoin",
                        "player agent missing",
                        BattleLogContext.Room(this),
                        $"uid={message.uid}",
                        $"connId={conn?.connectionId ?? -1}"));
                    return false;
                }

                // The reconnect type and the skill time refresh are applied before the object is
                // bound to the new connection.
                existedPartner.playerNetworkEntity.Networkm_connectType = NetworkConnectType.Reconnect;
                existedPartner.m_pData.RefreshSkillTime();
                if (!NetworkServer.AddPlayerForConnection(conn, existedPartner.gameObject))
                {
                    UnityEngine.Debug.LogError(BattleLogContext.Line(
                        "[BattleRoom]",
                        "OnPlayerJoin",
                        "add reconnect player failed",
                        BattleLogContext.Room(this),
                        $"uid={message.uid}",
                        $"connId={conn?.connectionId ?? -1}"));
                    return false;
                }

                // Hands authority over every owned identity to the new connection, reversing the
                // RemoveClientAuthority done on disconnect.
                if (m_pOwnedIdentitys.TryGetValue(message.uid, out HashSet<NetworkIdentity> ownedIdentities))
                {
                    foreach (var identity in ownedIdentities)
                    {
                        if (identity != null)
                        {
                            identity.AssignClientAuthority(conn);
                        }
                    }
                }
                // Resumes the game that OnPlayerDisconnect paused.
                gamePlay.m_game.OnResume();
            }
            else
            {
                if (!playerAgents.ContainsKey(message.uid))
                {
                    // 创建玩家实体
                    Partner agent = gamePlay.m_entityManager.CreatePartner(conn, message.uid);
                    if (agent == null)
                    {
                        UnityEngine.Debug.LogError(BattleLogContext.Line(
                            "[BattleRoom]",
                            "OnPlayerJoin",
                            "create player agent failed",
                            BattleLogContext.Room(this),
                            $"uid={message.uid}",
                            $"connId={conn?.connectionId ?? -1}"));
                        return false;
                    }
                    playerAgents.Add(message.uid, agent);
                }
                else
                {
                    // A rejoin before the fight reattaches the existing agent object to the new
                    // connection.
                    Partner agent = playerAgents[message.uid];
                    if (agent == null || !NetworkServer.AddPlayerForConnection(conn, agent.gameObject))
                    {
                        UnityEngine.Debug.LogError(BattleLogContext.Line(
                            "[BattleRoom]",
                            "OnPlayerJoin",
                            "add existing player failed",
                            BattleLogContext.Room(this),
                            $"uid={message.uid}",
                            $"connId={conn?.connectionId ?? -1}"));
                        return false;
                    }
                }
            }
            // Reached only on success paths. Adding an uid that is already in the set changes
            // nothing.
            m_pConnectedPlayers.Add(message.uid);

            return true;
        }

        /// <summary>
        /// 当玩家断开连接
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="uid"></param>
        public void OnPlayerDisconnect(NetworkConnectionToClient conn, long uid)
        {
            // Returns early when the connection has no identity or no Partner, leaving the uid
            // counted as connected.
            NetworkIdentity playerIdentity = conn.identity;
            if (playerIdentity == null)
            {
                return;
            }

            Partner partner = playerIdentity.GetComponent<Partner>();
            if (partner == null)
            {
                return;
            }

            if (m_status == RoomStatus.Fighting)
            {
                // Pauses only during a fight. OnPlayerJoin resumes it on reconnect.
                gamePlay.m_game.OnPause(1 << 1);
            }

            if (m_pOwnedIdentitys.TryGetValue(uid, out HashSet<NetworkIdentity> ownedIdentities))
            {
                foreach (var identity in ownedIdentities)
                {
                    if (identity != null)
                    {
                        identity.RemoveClientAuthority();
                    }
                }
            }

            // KeepActive leaves the partner object in the scene so a reconnect can reuse it.
            NetworkServer.RemovePlayerForConnection(conn, RemovePlayerOptions.KeepActive);
            m_pConnectedPlayers.Remove(uid);
        }

        /// <summary>
        /// 通知客户端创建Partner
        /// </summary>
        /// <param name="uid"></param>
        public void OnCreatePartner(long uid)
        {
            // 给当前房间添加玩家数据
            if (roomData != null && roomData.players.TryGetValue(uid, out RoomPlayerData playerData))
            {
                // Does nothing unless the uid has both room player data and a joined agent.
                if (playerAgents.TryGetValue(uid, out Partner partner))
                {
                    gamePlay.AddPlayer(playerData, partner);
                    RoomSnapshotLogger.LogSnapshot("AfterPlayerEnter", this);

                    // 试炼结算扣费时序改为“奖励前置冻结云钱”，
                    // 这里仅在试炼局有正向倍率且当前不是续战存档时，发起前置冻结云钱计算/扣费。
                    // 倍率=0 的不扣；续战先读存档里的冻结记录，不能在读取前强行刷新成 0。
                    if (gamePlay.m_room.roomData.teamMode == 1
                        && gamePlay.m_room.roomData.haveNotReward == 0)
                    {
                        var fangChengGameMode = gamePlay.m_game as JalveDex.FAUnitMode;
                        if (fangChengGameMode is not null and not OrchardWarMode && fangChengGameMode is not null)
                        {
                            if (!gamePlay.m_szSaveDataMgr.useSaveData)
                            {
                                // Uses the boss count from the current config, or 0 when there is
                                // no config. The result is sent to the manager only when
                                // TryGetRewardEnergyPreCost succeeds.
                                var netBossNum = fangChengGameMode.CurFixSPCfg?.m_szBossNum ?? 0;
                                if (fangChengGameMode.TryGetRewardEnergyPreCost(netBossNum, false, "NewChallenge", out var rewardEnergyPreCost))
                                {
                                    Battle.RpcService.BattleMgrClient.Instance.SSSyncBattleSettleCostEnergy(gamePlay, uid, rewardEnergyPreCost);
                                }
                            }
                            else
                            {
                                // 续战直接恢复存档里的冻结记录
                                fangChengGameMode.MarkRewardEnergyPreCostNotRequired();
                                UnityEngine.Debug.Log(BattleLogContext.Line(
                                    "[BattleRoom]",
                                    "OnCreatePartner",
                                    "continueChallengeUsesSavedEnergyPreCost",
                                    "roomId=" + roomData.roomId,
                                    $"uid={uid}",
                                    $"rewardMultiple={fangChengGameMode.PayTwice}"));

                                // When there is no config, the run returns here without the
                                // last-stage check.
                                if (fangChengGameMode.CurFixSPCfg == null)
                                {
                                    return;
                                }
                                if (gamePlay.m_szSaveDataMgr.saveData.saveState == 1 && fangChengGameMode.CurFNode.m_szNextInfo.Count <= 0)  // 处理从存档开启的最后一关不用选择奖励直接退出的情况
                                {
                                    // The room info is reported before the run is finished as
                                    // FIX_SUCCESS.
                                    fangChengGameMode.ReprotGameRoomInfo(true);
                                    fangChengGameMode.GameFinished(FAUnitMode.GFReason.FIX_SUCCESS, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取玩家数据
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public RoomPlayerData GetRoomPlayerData(long uid)
        {
            // Scans the values for a matching uid field instead of looking the key up. It returns
            // null when roomData is null or no player matches.
            if (roomData == null)
            {
                return null;
            }

            foreach (var player in roomData.players)
            {
                if (player.Value.uid == uid)
                {
                    return player.Value;
                }
            }
            return null;
        }
    }
}
