using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Battle;
using Battle.ConfMgr;
using Battle.RpcService;
using Battle.Server;
using BattleMgrStandIn;
using JalveDex;
using Mirror;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle server as the example starts it (its scene object, Battle.Server.BattleServer) in
    /// this process, registered with a battle-manager stand-in; a game-client stand-in joins its rooms.
    /// </summary>
    public sealed class BattleServerObjectFixture : IAsyncLifetime
    {
        public BattleMgrService BattleMgr { get; } = new BattleMgrService(TextWriter.Null);
        GameObject m_server;

        public async Task InitializeAsync()
        {
            string[] addr = MonoSingleton<ConfigManager>.Instance.Config.battleMgrAddr.Split(':');
            BattleMgr.Start(addr[0], int.Parse(addr[1]));
            // the game clients' port: a free one (as the command line's -port would set it)
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            MonoSingleton<ConfigManager>.Instance.Config.m_port = (ushort)((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            m_server = new GameObject("BattleServer");
            m_server.AddComponent<BattleServer>();
            // The loop runs at most 400 frames, each followed by a 10 ms wait. WaitAsync then
            // allows 5 s more and throws TimeoutException, which fails the fixture, if
            // registration has still not finished.
            for (int i = 0; i < 400 && !BattleMgr.Registered.IsCompleted; i++)
            {
                PlayerLoop.RunFrame(1f / 60f);
                await Task.Delay(10);
            }
            await BattleMgr.Registered.WaitAsync(TimeSpan.FromSeconds(5));
        }

        public async Task DisposeAsync()
        {
            // A frame is run after Destroy, which Unity applies later in the frame, before the
            // manager is stopped.
            UnityEngine.Object.Destroy(m_server);
            PlayerLoop.RunFrame(1f / 60f);
            await BattleMgr.StopAsync();
        }
    }

    [Collection("BattleMgr")]
    public class BattleJoinTests : IClassFixture<BattleServerObjectFixture>
    {
        /// <summary>A GM level (Scene row 9001: GMMode).</summary>
        const int GMLevel = 9001;

        readonly BattleMgrService m_battleMgr;

        /// <summary>
        /// Both tests share this fixture, so they use one server and one manager and need their own
        /// room IDs and uids.
        /// </summary>
        public BattleJoinTests(BattleServerObjectFixture fixture) => m_battleMgr = fixture.BattleMgr;

        /// <summary>
        /// Each round runs one 1/60 s frame and waits 10 ms, up to 300 rounds, and stops early once
        /// done is true. The last check fails the test if done never became true.
        /// </summary>
        static async Task Until(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                PlayerLoop.RunFrame(1f / 60f);
                await Task.Delay(10);
            }
            Assert.True(done());
        }

        async Task<BattleRoom> CreateRoom(string roomId, params long[] uids)
        {
            // For room "h1" and uid 71 this sends "create h1 1 71 level=9001". The room then shows
            // up in BattleRoomManager, so the code polls for it.
            await m_battleMgr.Command($"create {roomId} {uids.Length} {string.Join(" ", uids)} level={GMLevel}");
            BattleRoom room = null;
            await Until(() => BattleRoomManager.Instance.TryGetRoom(roomId, out room));
            return room;
        }

        static async Task<GameClientStandIn.GameClient> Join(string roomId, long uid)
        {
            // Join is sent only after Mirror reports the connection. Joining counts as finished
            // once the local player object exists.
            var client = new GameClientStandIn.GameClient(TextWriter.Null);
            client.Command($"connect 127.0.0.1:{MonoSingleton<ConfigManager>.Instance.Config.port}");
            await Until(() => NetworkClient.isConnected);
            client.Command($"join {roomId} {uid}");
            await Until(() => NetworkClient.localPlayer != null);
            return client;
        }

        static async Task Handshake(GameClientStandIn.GameClient client, NetworkClientState state, Func<bool> done)
        {
            // The enum prints by name, as in "set PartnerNetworkEntityUp.m_clientState GameStart".
            client.Command($"set PartnerNetworkEntityUp.m_clientState {state}");
            await Until(done);
        }

        [Fact]
        public async Task JoinGivesThePlayerObjectAndTheHandshakeStartsTheMode()
        {
            BattleRoom room = await CreateRoom("h1", 71);
            Assert.IsType<GMMode>(room.gamePlay.m_game);
            var client = await Join("h1", 71);
            try
            {
                Partner partner = room.playerAgents[71];
                Assert.Equal(71, partner.m_pData.nOwnerCID);
                Assert.Equal(partner.playerNetworkEntity.netId, NetworkClient.localPlayer.netId);
                Assert.NotNull(NetworkClient.localPlayer.GetComponent<PartnerNetworkEntityUp>());

                // After CreatePartner the player is in m_players, but the room stays Waiting until
                // GameStart.
                await Handshake(client, NetworkClientState.CreatePartner, () => room.gamePlay.m_players.ContainsKey(71));
                Assert.Equal(GamePlayStatus.CreatePartner, room.m_pRoomNetworkEntity.m_gamePlayStatus);
                Assert.Equal(RoomStatus.Waiting, room.m_status);

                await Handshake(client, NetworkClientState.GameStart, () => room.m_status == RoomStatus.Fighting);
                Assert.Equal(GameState.run, room.gamePlay.m_game.m_eState);
                // The manager's record is matched as text: an SSSyncRoomInfo call that names "h1"
                // and carries Fighting's integer value as its status.
                await Until(() => m_battleMgr.Calls.Any(c => c.StartsWith("SSSyncRoomInfo") && c.Contains("\"h1\"") && c.Contains($"\"status\": {(int)RoomStatus.Fighting}")));
            }
            finally
            {
                // Disconnecting in finally frees Mirror's static client for the next Join, even
                // when an assert has failed.
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task DisconnectPausesTheRunAndReconnectResumesItWithAuthority()
        {
            BattleRoom room = await CreateRoom("h2", 72);
            var client = await Join("h2", 72);
            await Handshake(client, NetworkClientState.CreatePartner, () => room.gamePlay.m_players.ContainsKey(72));
            await Handshake(client, NetworkClientState.GameStart, () => room.m_status == RoomStatus.Fighting);
            Partner partner = room.playerAgents[72];

            client.Command("disconnect");
            await Until(() => room.gamePlay.m_game.IsPause);
            // Under Unity's Object equality this != fails for a destroyed partner too, which
            // Assert.NotNull would not catch.
            Assert.True(partner != null);
            Assert.Null(partner.playerNetworkEntity.connectionToClient);
            // While the game is paused, ten 0.1 s frames must leave the game clock exactly where
            // it was.
            float time = room.gamePlay.m_time;
            PlayerLoop.Run(10, 0.1f);
            Assert.Equal(time, room.gamePlay.m_time);

            // Rejoining with the same uid returns the same player object, with its connection
            // restored and marked Reconnect.
            client = await Join("h2", 72);
            try
            {
                Assert.False(room.gamePlay.m_game.IsPause);
                Assert.Equal(partner.playerNetworkEntity.netId, NetworkClient.localPlayer.netId);
                Assert.NotNull(partner.playerNetworkEntity.connectionToClient);
                Assert.Equal(NetworkConnectType.Reconnect, partner.playerNetworkEntity.m_connectType);
            }
            finally
            {
                client.Command("disconnect");
            }
        }
    }
}
