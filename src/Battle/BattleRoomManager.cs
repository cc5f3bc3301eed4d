/*
 * Holds the battle rooms of this server and moves each from a queued request to a live room and
 * back out. CreateRoom and AddWaitRemoveRooms may run on gRPC threads; they only record the room
 * as pending or queue an id, and Update on the main loop drains both queues, creations first.
 * BuildRoom moves a room from pending to live, places its object in a scene slot from
 * BattleSceneManager and tells the battle manager. RemoveRoomAsync drops a room from either state,
 * awaits its teardown, destroys its object and reports the removal.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Battle.ConfMgr;
using Battle.Grpc;
using Battle.RpcService;
using JalveDex;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Battle
{
    /// <summary>
    /// The battle rooms of this server. The gRPC threads only queue creations and removals; the
    /// main loop (Update) builds each room in its own scene slot and tears rooms down.
    /// </summary>
    public class BattleRoomManager : MonoSingleton<BattleRoomManager>
    {
        /// <summary>The room prefab's asset id in spawn messages.</summary>
        public const uint RoomAssetId = 1;

        /// <summary>Unix time (s) of the battle manager's last SSPing.</summary>
        public int battlemgr_ping_ts;

        /// <summary>
        /// Guards the check-then-add in CreateRoom and the move between pending and live rooms, so
        /// an id is never in both places or in neither halfway. Monitor locks are re-entrant, so
        /// HasRoomId locking again inside CreateRoom does not block.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// Rooms accepted by CreateRoom but not yet built by Update; they count toward the room
        /// limit and toward HasRoomId.
        /// </summary>
        private readonly Dictionary<string, BattleRoomData> m_pendingRooms = new Dictionary<string, BattleRoomData>();
        private readonly ConcurrentQueue<BattleRoomData> m_createQueue = new ConcurrentQueue<BattleRoomData>();
        /// <summary>
        /// Live rooms are concurrent so TryGetRoom and Rooms can read them without taking m_lock.
        /// </summary>
        private readonly ConcurrentDictionary<string, BattleRoom> m_rooms = new ConcurrentDictionary<string, BattleRoom>();
        private readonly ConcurrentQueue<(string roomId, int opCode, FAUnitMode.GFReason reason)> m_removeQueue = new ConcurrentQueue<(string, int, FAUnitMode.GFReason)>();

        public ICollection<BattleRoom> Rooms => m_rooms.Values;

        /// <summary>
        /// Queues a room for the main loop. Null when the id is taken or the server is full.
        /// </summary>
        public BattleRoomData CreateRoom(SSCreateRoomReq req)
        {
            lock (m_lock)
            {
                if (HasRoomId(req.RoomId)) return null;
                int maxRoom = MonoSingleton<ConfigManager>.Instance.Config.maxRoom;
                // Pending rooms count too. With maxRoom 10, 8 live and 2 pending rooms refuse an
                // eleventh request.
                if (m_rooms.Count + m_pendingRooms.Count >= maxRoom)
                {
                    Debug.LogWarning($"[BattleRoomManager] room {req.RoomId} refused: {maxRoom} rooms already");
                    return null;
                }

                var roomData = new BattleRoomData
                {
                    roomId = req.RoomId,
                    roomName = req.RoomName,
                    levelId = req.LevelId,
                    levelLv = req.LevelLv,
                    teamMode = req.TeamMode,
                    gameMode = req.GameMode,
                    levelFinishNum = req.LevelFinishNum,
                    levelMaxNum = req.LevelMaxNum,
                    areaTargetEnd = req.AreaTargetEnd,
                    maxUser = req.MaxUser,
                    creator = req.Creator,
                    token = req.Token,
                    battleStoreData = req.BattleStoreData,
                    orcharWarRes = req.OrcharWarRes,
                    haveNotReward = req.HaveNotReward,
                    useGMNote = req.UseGmNote,
                    requestedRewardModeValue = req.RequestedRewardModeValue,
                    createTime = DateTime.Now,
                    lastUpdateTime = DateTime.Now,
                };
                // A zero or negative multiple leaves the value BattleRoomData starts with.
                if (req.RewardMultiple > 0) roomData.rewardMultiple = req.RewardMultiple;
                roomData.bossRoomDepth.Add(req.BossRoomDepth);
                roomData.ExtraDropGroupIds.Add(req.ExtraDropGroupIds);
                foreach (RoomPlayer player in req.Players)
                {
                    var playerData = new RoomPlayerData { uid = player.Uid, roomId = req.RoomId, partnerID = player.PartnerId };
                    RoomPlayerMapper.RestoreFromGrpcRoomPlayer(playerData, player);
                    // Players are keyed by uid, so a repeated uid keeps the last entry.
                    roomData.players[player.Uid] = playerData;
                }

                m_pendingRooms.Add(req.RoomId, roomData);
                m_createQueue.Enqueue(roomData);
                return roomData;
            }
        }

        public bool HasRoomId(string roomId)
        {
            if (string.IsNullOrEmpty(roomId)) return false;
            lock (m_lock)
            {
                return m_rooms.ContainsKey(roomId) || m_pendingRooms.ContainsKey(roomId);
            }
        }

        public bool TryGetRoom(string roomId, out BattleRoom room)
        {
            room = null;
            // Only live rooms are found; a room still pending returns false.
            return !string.IsNullOrEmpty(roomId) && m_rooms.TryGetValue(roomId, out room);
        }

        /// <summary>
        /// Queues a room's removal for the main loop. False when no such room exists.
        /// </summary>
        public bool AddWaitRemoveRooms(string roomId, int opCode, FAUnitMode.GFReason reason)
        {
            // The same id can be queued more than once; the later removals find nothing in
            // RemoveRoomAsync and return without a second report.
            if (!HasRoomId(roomId)) return false;
            m_removeQueue.Enqueue((roomId, opCode, reason));
            return true;
        }

        /// <summary>
        /// A room nobody used for too long (BattleRoom.Update) is removed like a requested one.
        /// </summary>
        public void RemoveRoomFromExpire(string roomId, FAUnitMode.GFReason reason)
        {
            Debug.Log($"[BattleRoomManager] room {roomId} expired: {reason}");
            // Expiry has no operation code, so 0 is reported.
            AddWaitRemoveRooms(roomId, 0, reason);
        }

        /// <summary>
        /// Sends the room's state and players to the battle manager.
        /// </summary>
        public void NotiyBattlMgrRoomData(BattleRoom room)
        {
            var roomData = room?.roomData;
            if (roomData == null) return;
            // Protobuf string fields reject null, hence the empty-string fallbacks.
            var req = new SSSyncRoomInfoReq
            {
                RoomId = roomData.roomId,
                RoomName = roomData.roomName ?? "",
                Status = (int)room.m_status,
                Creator = roomData.creator,
                Token = roomData.token ?? "",
                MaxUser = roomData.maxUser,
                BeginTs = roomData.beginTs,
            };
            foreach (RoomPlayerData player in roomData.players.Values)
            {
                req.Players.Add(RoomPlayerMapper.ToGrpcRoomPlayer(player));
            }
            BattleMgrClient.Instance.SyncRoomInfo(req);
        }

        private void Update()
        {
            // Creations are drained before removals, so a room built and removed in the same frame
            // is built first and then torn down.
            while (m_createQueue.TryDequeue(out BattleRoomData roomData))
            {
                BuildRoom(roomData);
            }
            while (m_removeQueue.TryDequeue(out var remove))
            {
                _ = RemoveRoomAsync(remove.roomId, remove.opCode, remove.reason);
            }
        }

        /// <summary>
        /// The room object (the room prefab's parts: NetworkIdentity, BattleRoomNetworkEntity,
        /// BattleRoom) in a new scene slot.
        /// </summary>
        private void BuildRoom(BattleRoomData roomData)
        {
            lock (m_lock)
            {
                // Removed before the main loop got to it.
                if (!m_pendingRooms.Remove(roomData.roomId)) return;
                // Scene creation and object setup need the main loop, which is why this runs from
                // Update and not from CreateRoom.
                Scene scene = BattleSceneManager.Instance.AllocScene(out int sceneIndex);
                roomData.sceneIndex = sceneIndex;
                var go = new GameObject($"BattleRoom_{roomData.roomId}");
                SceneManager.MoveGameObjectToScene(go, scene);
                go.AddComponent<NetworkIdentity>().assetId = RoomAssetId;
                go.AddComponent<BattleRoomNetworkEntity>();
                var room = go.AddComponent<BattleRoom>();
                // The room is registered before Initialize, so Rooms and TryGetRoom already see it
                // while it initializes.
                m_rooms[roomData.roomId] = room;
                room.Initialize(scene, roomData);
                // Without an active server the object exists but is not spawned to clients.
                if (NetworkServer.active) NetworkServer.Spawn(go);
            }
            Debug.Log($"[BattleRoomManager] room {roomData.roomId} built in scene slot {roomData.sceneIndex}");
            BattleMgrClient.Instance.SyncBattleCreateRoom(new SSBattleCreateRoomRes { Code = 0, Message = "Room created", RoomId = roomData.roomId });
        }

        private async System.Threading.Tasks.Task RemoveRoomAsync(string roomId, int opCode, FAUnitMode.GFReason reason)
        {
            BattleRoom room;
            lock (m_lock)
            {
                // A room still pending has no object yet; dropping its id makes BuildRoom skip it
                // when its queued creation comes up.
                if (m_pendingRooms.Remove(roomId))
                {
                    room = null;
                }
                else if (!m_rooms.TryRemove(roomId, out room))
                {
                    return;
                }
            }
            if (room != null)
            {
                // The reason is set before the teardown runs.
                if (room.roomData != null) room.roomData.gfReason = reason;
                try
                {
                    // Started from Update on the main loop, so with Unity's synchronization
                    // context the code after this await resumes there, where Destroy may run.
                    await room.OnRemoveAsync();
                }
                catch (Exception e)
                {
                    // A failed teardown is only logged; the object is still destroyed and the
                    // removal still reported.
                    Debug.LogError($"[BattleRoomManager] room {roomId} teardown failed: {e}");
                }
                if (room != null) Destroy(room.gameObject);
            }
            Debug.Log($"[BattleRoomManager] room {roomId} removed: {reason}, opCode {opCode}");
            // Also reported for a room removed while pending, which never had an object.
            BattleMgrClient.Instance.BattleRemoveRoom(new SSBattleRemoveRoomReq { RoomId = roomId, OpCode = opCode, DelCode = (int)reason });
        }
    }
}
