using System.Collections.Generic;
using Battle.ConfMgr;
using Battle.RpcService;
using JalveDex;
using Mirror;
using UnityEngine;

namespace Battle.Server
{
    /// <summary>
    /// The battle server's start, on the scene's server object: the config, the Mirror server on
    /// Config.port for the game clients, the room and scene managers, then the gRPC server, which
    /// registers with the battle manager.
    /// </summary>
    public class BattleServer : MonoBehaviour
    {
        private GrpcServer m_grpcServer;

        /// <summary>The room and uid each joined connection plays in.</summary>
        private readonly Dictionary<NetworkConnectionToClient, (string roomId, long uid)> m_players = new Dictionary<NetworkConnectionToClient, (string, long)>();

        private void Start()
        {
            ServerConfig config = MonoSingleton<ConfigManager>.Instance.Config;

            NetworkServer.aoi = gameObject.AddComponent<GHAoi>();
            NetworkServer.RegisterHandler<ServerMatchMessage>(OnServerMatchMessage);
            NetworkServer.OnDisconnectedEvent += OnServerDisconnect;
            NetworkServer.Listen(config.maxConnections, config.port);
            Debug.Log($"[BattleServer] Mirror server on port {config.port}");

            _ = BattleRoomManager.Instance;
            _ = BattleSceneManager.Instance;

            m_grpcServer = new GrpcServer();
            m_grpcServer.Start();
            Application.quitting += OnQuit;
        }

        private void OnServerMatchMessage(NetworkConnectionToClient conn, ServerMatchMessage message)
        {
            if (message.serverMatchOperation != ServerMatchOperation.Join) return;
            if (BattleRoomManager.Instance.TryGetRoom(message.matchId, out BattleRoom room) && room.OnPlayerJoin(conn, message))
            {
                m_players[conn] = (message.matchId, message.uid);
                conn.Send(new ClientMatchMessage { clientMatchOperation = ClientMatchOperation.Joined, matchId = message.matchId });
                return;
            }
            conn.Send(new ClientMatchMessage { clientMatchOperation = ClientMatchOperation.Error, matchId = message.matchId, errorMessage = "join refused" });
        }

        private void OnServerDisconnect(NetworkConnectionToClient conn)
        {
            if (!m_players.Remove(conn, out var player)) return;
            if (BattleRoomManager.Instance.TryGetRoom(player.roomId, out BattleRoom room))
            {
                room.OnPlayerDisconnect(conn, player.uid);
            }
        }

        private void OnQuit()
        {
            m_grpcServer?.Stop();
            NetworkServer.Shutdown();
        }
    }
}
