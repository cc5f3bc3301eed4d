using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Battle;
using Battle.ConfMgr;
using Battle.Grpc;
using Battle.RpcService;
using BattleMgrStandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle server's gRPC server (GrpcServer, BattleApiService) started and registered with
    /// the battle-manager stand-in, which calls it back over 127.0.0.1; the rooms are built and torn
    /// down by the player loop.
    /// </summary>
    public sealed class BattleServerFixture : IAsyncLifetime
    {
        public BattleMgrService BattleMgr { get; } = new BattleMgrService(TextWriter.Null);
        public GrpcServer Server { get; } = new GrpcServer();

        public async Task InitializeAsync()
        {
            string[] addr = MonoSingleton<ConfigManager>.Instance.Config.battleMgrAddr.Split(':');
            BattleMgr.Start(addr[0], int.Parse(addr[1]));
            _ = BattleRoomManager.Instance;
            Assert.True(Server.Start());
            await BattleMgr.Registered.WaitAsync(TimeSpan.FromSeconds(20));
        }

        public async Task DisposeAsync()
        {
            Server.Stop();
            await BattleMgr.StopAsync();
        }
    }

    [Collection("BattleMgr")]
    public class BattleRoomTests : IClassFixture<BattleServerFixture>
    {
        readonly BattleMgrService m_battleMgr;

        public BattleRoomTests(BattleServerFixture fixture) => m_battleMgr = fixture.BattleMgr;

        Task<T> Call<T>(string command) => m_battleMgr.Command(command).ContinueWith(t => (T)t.Result);

        static void Frames(int count, float deltaTime = 1f / 60f) => PlayerLoop.Run(count, deltaTime);

        [Fact]
        public async Task Ping()
        {
            var res = await Call<SSPingRes>("ping");
            Assert.Equal(1, res.ServerId);
            Assert.InRange(BattleRoomManager.Instance.battlemgr_ping_ts, res.Ts - 5, res.Ts + 5);
        }

        [Fact]
        public async Task CreateRoomThenInfo()
        {
            Assert.Equal(400, (await Call<SSCreateRoomRes>("create bad 0 1")).Code);

            var created = await Call<SSCreateRoomRes>("create c1 2 11 12");
            Assert.Equal((0, "c1"), (created.Code, created.RoomId));
            var again = await Call<SSCreateRoomRes>("create c1 2 11");
            Assert.Equal((0, "Room already exists", ""), (again.Code, again.Message, again.RoomId));

            Frames(1);
            var info = await Call<SSGetRoomInfoRes>("info c1");
            Assert.Equal(("c1", (int)RoomStatus.Waiting, 11L), (info.RoomId, info.Status, info.Creator));
            Assert.Equal(new[] { 11L, 12L }, info.Players.Select(p => p.Uid).OrderBy(u => u));
            Assert.Contains(m_battleMgr.Calls, c => c.StartsWith("SSSyncBattleCreateRoom") && c.Contains("\"c1\""));

            Assert.Equal(-1, (await Call<SSGetRoomInfoRes>("info nope")).Status);
        }

        [Fact]
        public async Task RemoveRoomTearsItDown()
        {
            await Call<SSCreateRoomRes>("create d1 1 21");
            Frames(1);
            Assert.True(BattleRoomManager.Instance.TryGetRoom("d1", out BattleRoom room));
            var scene = room.scene;
            int scenes = BattleSceneManager.Instance.UsedSceneCount;

            Assert.Equal(0, (await Call<SSCommonRes>("remove d1 3")).Code);
            Frames(1);
            Assert.False(BattleRoomManager.Instance.HasRoomId("d1"));
            Assert.False(scene.IsValid());
            Assert.True(room == null);
            Assert.Equal(scenes - 1, BattleSceneManager.Instance.UsedSceneCount);
            Assert.Equal(-1, (await Call<SSGetRoomInfoRes>("info d1")).Status);
            Assert.Equal(400, (await Call<SSCommonRes>("remove d1")).Code);
        }

        [Fact]
        public async Task RoomNobodyJoinsExpiresAfter90Seconds()
        {
            await Call<SSCreateRoomRes>("create e1 1 31");
            Frames(1);
            Frames(88, 1f);
            Assert.True(BattleRoomManager.Instance.HasRoomId("e1"));
            Frames(4, 1f);
            Assert.False(BattleRoomManager.Instance.HasRoomId("e1"));
            for (int i = 0; i < 100 && !m_battleMgr.Calls.Any(c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"e1\"")); i++) await Task.Delay(50);
            Assert.Contains(m_battleMgr.Calls, c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"e1\"") && c.Contains($"\"delCode\": {(int)JalveDex.FAUnitMode.GFReason.ROOM_TIMEOUT}"));
        }
    }
}
