/*
 * Exposes battle-room operations over gRPC to other servers and passes each request to the shared
 * BattleRoomManager singleton. Create and remove calls report a numeric code with a message
 * instead of throwing, and any exception becomes code 500. Room lookup copies room fields and
 * players into the response. When the room or its data is absent, or the lookup throws, it sends
 * RoomId "" and Status -1. Ping echoes the caller's id and timestamp and records when it was last
 * called. Two static helpers read player data from the same manager for in-process callers.
 */
using Battle.Grpc;
using Cysharp.Threading.Tasks;
using Grpc.Core;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Battle.RpcService
{
    public class BattleApiService : BattleApi.BattleApiBase
    {
        public override Task<SSPingRes> SSPing(SSPingReq request, ServerCallContext context)
        {
            // Returns the caller's ServerId and Ts unchanged so the caller can match the reply.
            // Every call also stamps battlemgr_ping_ts on the manager with the current UTC time in
            // whole Unix seconds, cast to int.
            var res = new SSPingRes { ServerId = request.ServerId, Ts = request.Ts };
            MonoSingleton<BattleRoomManager>.Instance.battlemgr_ping_ts = (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return Task.FromResult(res);
        }

        /// <summary>
        /// 创建房间 - 简化版本，直接创建房间
        /// </summary>
        public override Task<SSCreateRoomRes> SSCreateRoom(SSCreateRoomReq request, ServerCallContext context)
        {
            var res = new SSCreateRoomRes { Code = 0, Message = "Success" };

            try
            {
                Debug.Log($"[BattleApi] Creating room - LevelId: {request.LevelId}, RoomId: {request.RoomId}, MaxUser: {request.MaxUser}");

                // A zero or negative MaxUser is rejected with code 400 before the manager is
                // touched.
                if (request.MaxUser <= 0)
                {
                    res.Code = 400;
                    res.Message = "Invalid max user count";
                    Debug.LogWarning($"[BattleApi] Invalid max user: {request.MaxUser}");
                    return Task.FromResult(res);
                }

                // 直接创建房间对象
                var roomData = MonoSingleton<BattleRoomManager>.Instance.CreateRoom(request);

                // A null from CreateRoom does not say why it failed, so the else branch asks the
                // manager whether the id already exists to tell a duplicate from a real failure.
                if (roomData != null)
                {
                    res.RoomId = roomData.roomId;
                    res.Code = 0;
                    res.Message = "Room create request queued";
                    Debug.Log($"[BattleApi] Room create request queued: {roomData.roomId}");
                }
                else
                {
                    // 检查是否因为房间已存在而失败
                    if (MonoSingleton<BattleRoomManager>.Instance.HasRoomId(request.RoomId))
                    {
                        Debug.LogWarning($"[BattleApi] Room already exists: {request.RoomId}");
                        // A repeated create for an existing id reports code 0, so callers treat it
                        // as success. RoomId is left unset in the response in this case.
                        res.Code = 0; // 房间已存在，返回成功状态
                        res.Message = "Room already exists";
                    }
                    else
                    {
                        res.Code = 500;
                        res.Message = $"Failed to create room with ID: {request.RoomId}";
                        Debug.LogError($"[BattleApi] Failed to create room");
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception text is sent back to the caller in Message, and the full stack
                // trace goes only to the log.
                res.Code = 500;
                res.Message = ex.Message;
                Debug.LogError($"[BattleApi] Exception in SSCreateRoom: {ex.Message}\n{ex.StackTrace}");
            }

            return Task.FromResult(res);
        }

        public override Task<SSCommonRes> SSRemoveRoom(SSRemoveRoomReq request, ServerCallContext context)
        {
            var res = new SSCommonRes { Code = 0, Message = "Success" };

            try
            {
                Debug.Log($"[BattleApi] Remove room - RoomId: {request.RoomId}, OpCode: {request.OpCode}");

                // The manager decides whether the id is valid, and a false result becomes code
                // 400. OpCode is passed through unchanged, and the reason is fixed to ROOM_QUIT
                // for every removal through this endpoint.
                var ret = MonoSingleton<BattleRoomManager>.Instance.AddWaitRemoveRooms(
                    request.RoomId,
                    request.OpCode,
                    JalveDex.FAUnitMode.GFReason.ROOM_QUIT);

                if (ret)
                {
                    Debug.Log($"[BattleApi] Room remove request queued: {request.RoomId}, OpCode: {request.OpCode}");
                    res.Code = 0;
                    res.Message = "Remove room request queued";
                }
                else
                {
                    Debug.LogWarning($"[BattleApi] Invalid room id for removal: {request.RoomId}");
                    res.Code = 400;
                    res.Message = "Invalid room id";
                }
            }
            catch (System.Exception ex)
            {
                res.Code = 500;
                res.Message = ex.Message;
                Debug.LogError($"[BattleApi] Exception in SSRemoveRoom: {ex.Message}\n{ex.StackTrace}");
            }

            return Task.FromResult(res);
        }

        /// <summary>
        /// Accepts the message and replies success without reading any of its fields.
        /// </summary>
        public override Task<SSCommonRes> SSUserRoomInfo(SSRoomUserInfoRes request, ServerCallContext context)
        {
            return Task.FromResult(new SSCommonRes { Code = 0, Message = "Success" });
        }

        public override Task<SSGetRoomInfoRes> SSGetRoomInfo(SSGetRoomInfoReq request, ServerCallContext context)
        {
            var res = new SSGetRoomInfoRes();

            try
            {
                Debug.Log($"[BattleApi] Getting room info - RoomId: {request.RoomId}");

                // 从房间管理器获取房间实例并再取其内部数据
                if (MonoSingleton<BattleRoomManager>.Instance.TryGetRoom(request.RoomId, out var room))
                {
                    var roomData = room.roomData;
                    if (roomData != null)
                    {
                        res.RoomId = roomData.roomId;
                        res.RoomName = roomData.roomName;
                        res.Status = (int)room.m_status;
                        res.Creator = roomData.creator;
                        res.Token = roomData.token;
                        res.MaxUser = roomData.maxUser;
                        // 填充玩家列表（使用新的映射类，包含服务器ID）
                        foreach (var player in roomData.players.Values)
                        {
                            // Each player in roomData.players is converted by RoomPlayerMapper
                            // with a constant second argument of 1. The list follows the
                            // dictionary's enumeration order.
                            var roomPlayer = RoomPlayerMapper.ToGrpcRoomPlayer(player, 1);
                            res.Players.Add(roomPlayer);
                        }

                        Debug.Log($"[BattleApi] Room info retrieved: {request.RoomId}, Players: {res.Players.Count}");
                    }
                    else
                    {
                        Debug.LogWarning($"[BattleApi] Room data is null: {request.RoomId}");
                        res.RoomId = "";
                        res.Status = -1;
                    }
                }
                else
                {
                    Debug.LogWarning($"[BattleApi] Room not found: {request.RoomId}");
                    res.RoomId = "";
                    res.Status = -1;
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError($"[BattleApi] Exception in SSGetRoomInfo: {ex.Message}\n{ex.StackTrace}");
                res.RoomId = "";
                res.Status = -1;
            }

            return Task.FromResult(res);
        }

        /// <summary>
        /// 获取指定房间中指定玩家的完整数据
        /// </summary>
        /// <param name="roomId">房间ID</param>
        /// <param name="uid">玩家ID</param>
        /// <returns>玩家完整数据，如果未找到则返回null</returns>
        public static RoomPlayerData GetPlayerCompleteData(string roomId, long uid)
        {
            // Returns null when the room is missing, its roomData is null, or uid is not among its
            // players.
            if (MonoSingleton<BattleRoomManager>.Instance.TryGetRoom(roomId, out var room))
            {
                var roomData = room.roomData;
                if (roomData != null && roomData.players.TryGetValue(uid, out var player))
                {
                    return player;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取指定房间中所有玩家的完整数据
        /// </summary>
        /// <param name="roomId">房间ID</param>
        /// <returns>玩家数据数组，如果房间未找到则返回空数组</returns>
        public static RoomPlayerData[] GetAllPlayersData(string roomId)
        {
            if (MonoSingleton<BattleRoomManager>.Instance.TryGetRoom(roomId, out var room))
            {
                var roomData = room.roomData;
                // A null roomData gives an empty array through the null-conditional chain, as does
                // a missing room below, so callers never receive null. ToArray builds a new array,
                // so changing it leaves the room's player dictionary as it is.
                return (roomData?.players.Values)?.ToArray() ?? new RoomPlayerData[0];
            }
            return new RoomPlayerData[0];
        }
    }
}
