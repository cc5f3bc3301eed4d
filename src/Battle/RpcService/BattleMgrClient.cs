/*
 * Keeps one gRPC channel to the battle manager and sends it this server's registration, room
 * changes, saves and item charges. ConnectAsync must succeed before anything else goes out: it
 * sets IsConnected, and Send refuses every call while it is false. Each call gets its own deadline
 * from the config. The void methods drop the task, so their outcome shows only in the log; the
 * Task<bool> methods let callers await whether the manager answered with code 0.
 */
using System;
using System.Threading.Tasks;
using Battle.ConfMgr;
using Battle.Grpc;
using Grpc.Core;
using UnityEngine;

namespace Battle.RpcService
{
    /// <summary>
    /// The channel to the battle manager (Config.battleMgrAddr): registers this server and sends it
    /// the rooms, saves and charges. Calls other than the registration are fire-and-forget and only
    /// go out while connected.
    /// </summary>
    public partial class BattleMgrClient
    {
        public static BattleMgrClient Instance { get; } = new BattleMgrClient();

        private Channel m_channel;
        private BattleMgrApi.BattleMgrApiClient m_client;
        /// <summary>
        /// Must be set with SetGrpcAddr before ConnectAsync, or the registration reports an empty
        /// address.
        /// </summary>
        private string m_grpcAddr;

        public bool IsConnected { get; private set; }

        private static ServerConfig Config => MonoSingleton<ConfigManager>.Instance.Config;

        /// <summary>
        /// The address of this server's BattleApi, the one reported to the battle manager.
        /// </summary>
        public void SetGrpcAddr(string grpcAddr)
        {
            m_grpcAddr = grpcAddr;
        }

        /// <summary>
        /// Opens the channel and registers, retrying once a second up to maxRetryAttempts times.
        /// </summary>
        public async Task<bool> ConnectAsync()
        {
            var config = Config;
            m_channel = new Channel(config.battleMgrAddr, ChannelCredentials.Insecure);
            m_client = new BattleMgrApi.BattleMgrApiClient(m_channel);
            var req = new SSRegisterBattleReq
            {
                BattleName = config.battleName,
                ServerId = config.serverId,
                GrpcAddr = m_grpcAddr ?? "",
                Port = config.port,
                MaxRoom = config.maxRoom,
                Version = config.version,
                Status = config.battleStatus,
            };
            // A refusal with a nonzero code is retried like a transport failure. With
            // maxRetryAttempts 3 there are three attempts and two one-second waits; with 0 or less
            // none is made and false is returned. Exceptions other than RpcException are not
            // caught here.
            for (int attempt = 1; attempt <= config.maxRetryAttempts; attempt++)
            {
                try
                {
                    SSCommonRes res = await m_client.SSRegisterBattleAsync(req, deadline: Deadline());
                    if (res.Code == 0)
                    {
                        IsConnected = true;
                        Debug.Log($"[BattleMgrClient] registered with {config.battleMgrAddr} as {req.BattleName} ({req.GrpcAddr}, port {req.Port})");
                        return true;
                    }
                    Debug.LogWarning($"[BattleMgrClient] register refused, attempt {attempt}: {res.Code} {res.Message}");
                }
                catch (RpcException e)
                {
                    Debug.LogWarning($"[BattleMgrClient] register failed, attempt {attempt}/{config.maxRetryAttempts}: {e.StatusCode}");
                }
                if (attempt < config.maxRetryAttempts) await Task.Delay(1000);
            }
            return false;
        }

        public void Disconnect()
        {
            // Cleared first so Send stops issuing calls before the channel is torn down.
            IsConnected = false;
            // Blocks the calling thread until the channel has shut down.
            m_channel?.ShutdownAsync().Wait();
            m_channel = null;
            m_client = null;
        }

        /// <summary>
        /// Computed at each call, in UTC as gRPC deadlines need; with rpcTimeoutSeconds 5 a call
        /// started now fails after five seconds.
        /// </summary>
        private static DateTime Deadline() => DateTime.UtcNow.AddSeconds(Config.rpcTimeoutSeconds);

        private async Task<bool> Send(string name, Func<BattleMgrApi.BattleMgrApiClient, AsyncUnaryCall<SSCommonRes>> call)
        {
            // Read once into a local so a Disconnect on another thread cannot null the client
            // between the check and the call.
            var client = m_client;
            if (!IsConnected || client == null)
            {
                Debug.LogWarning($"[BattleMgrClient] {name} not sent: not connected");
                return false;
            }
            try
            {
                SSCommonRes res = await call(client);
                if (res.Code != 0) Debug.LogWarning($"[BattleMgrClient] {name}: {res.Code} {res.Message}");
                // True only when the manager answered with code 0; a transport error or nonzero
                // code gives false.
                return res.Code == 0;
            }
            catch (RpcException e)
            {
                Debug.LogError($"[BattleMgrClient] {name} failed: {e.StatusCode} {e.Status.Detail}");
                return false;
            }
        }

        /// <summary>
        /// Sends a run's save for the player cid.
        /// </summary>
        public void SyncBattleStore(long cid, BattleRoomData roomData, string json)
        {
            var req = new SSSyncBattleStoreReq { Uid = cid, RoomId = roomData?.roomId ?? "", StoreData = json ?? "" };
            _ = Send(nameof(SyncBattleStore), c => c.SSSyncBattleStoreAsync(req, deadline: Deadline()));
        }

        public void SyncRoomInfo(SSSyncRoomInfoReq req)
        {
            _ = Send(nameof(SyncRoomInfo), c => c.SSSyncRoomInfoAsync(req, deadline: Deadline()));
        }

        public void SyncBattleCreateRoom(SSBattleCreateRoomRes res)
        {
            _ = Send(nameof(SyncBattleCreateRoom), c => c.SSSyncBattleCreateRoomAsync(res, deadline: Deadline()));
        }

        public void BattleRemoveRoom(SSBattleRemoveRoomReq req)
        {
            _ = Send(nameof(BattleRemoveRoom), c => c.SSBattleRemoveRoomAsync(req, deadline: Deadline()));
        }

        /// <summary>
        /// The awaitable variants return the acceptance so callers such as the refund in
        /// RoomPlayerData can act on it.
        /// </summary>
        public Task<bool> SyncRoomResultInfoAsync(SSSyncRoomResultInfoReq req)
        {
            return Send(nameof(SyncRoomResultInfoAsync), c => c.SSSyncRoomResultInfoAsync(req, deadline: Deadline()));
        }

        public Task<bool> SyncRoomGameOverInfoAsync(SSSyncRoomGameOverInfoReq req)
        {
            return Send(nameof(SyncRoomGameOverInfoAsync), c => c.SSSyncRoomGameOverInfoAsync(req, deadline: Deadline()));
        }

        public Task<bool> BattleUpdateItemAsync(SSBattleUpdateItemReq req)
        {
            return Send(nameof(BattleUpdateItemAsync), c => c.SSBattleUpdateItemAsync(req, deadline: Deadline()));
        }
    }
}
