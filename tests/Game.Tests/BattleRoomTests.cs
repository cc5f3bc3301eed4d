/*
 * Tests the battle server's room lifecycle by sending text commands from a BattleMgrService, which
 * the fixture starts at the config's battle-manager address before starting the gRPC server, so
 * the server can register with it. Call casts each command's untyped response to the expected
 * message type. Effects that depend on frames, such as building a room, tearing it down or timing
 * it out, happen only when Frames runs the player loop, so the tests run frames between a command
 * and the check that follows. Two tests instead launch the example program as a child process with
 * a BattleMgrService of their own on a free port.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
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
        /// <summary>
        /// The log goes to TextWriter.Null so the run prints nothing.
        /// </summary>
        public BattleMgrService BattleMgr { get; } = new BattleMgrService(TextWriter.Null);
        public GrpcServer Server { get; } = new GrpcServer();

        /// <summary>
        /// The steps run in order: the battle manager listens first, then
        /// BattleRoomManager.Instance is read for its side effect, then the server starts. Waiting
        /// on Registered makes every test begin after registration, or throws TimeoutException
        /// after 20 s. battleMgrAddr must be host:port, or addr[1] throws.
        /// </summary>
        public async Task InitializeAsync()
        {
            string[] addr = MonoSingleton<ConfigManager>.Instance.Config.battleMgrAddr.Split(':');
            BattleMgr.Start(addr[0], int.Parse(addr[1]));
            _ = BattleRoomManager.Instance;
            Assert.True(Server.Start());
            await BattleMgr.Registered.WaitAsync(TimeSpan.FromSeconds(20));
        }

        /// <summary>
        /// Stops in the reverse order of InitializeAsync.
        /// </summary>
        public async Task DisposeAsync()
        {
            Server.Stop();
            await BattleMgr.StopAsync();
        }
    }

    /// <summary>
    /// The "BattleMgr" collection disables parallel runs, because these tests share the
    /// battle-manager address and the player loop.
    /// </summary>
    [Collection("BattleMgr")]
    public class BattleRoomTests : IClassFixture<BattleServerFixture>
    {
        readonly BattleMgrService m_battleMgr;

        public BattleRoomTests(BattleServerFixture fixture) => m_battleMgr = fixture.BattleMgr;

        /// <summary>
        /// If the command faults, reading t.Result throws an AggregateException, so awaiting Call
        /// surfaces that wrapper rather than the original error. A wrong T throws
        /// InvalidCastException.
        /// </summary>
        Task<T> Call<T>(string command) => m_battleMgr.Command(command).ContinueWith(t => (T)t.Result);

        /// <summary>
        /// Each call advances count iterations of deltaTime seconds each. For example, Frames(88,
        /// 1f) advances 88 simulated seconds.
        /// </summary>
        static void Frames(int count, float deltaTime = 1f / 60f) => PlayerLoop.Run(count, deltaTime);

        [Fact]
        public async Task Ping()
        {
            var res = await Call<SSPingRes>("ping");
            Assert.Equal(1, res.ServerId);
            // The ping timestamp the room manager stored must be within 5 of the Ts in the
            // response.
            Assert.InRange(BattleRoomManager.Instance.battlemgr_ping_ts, res.Ts - 5, res.Ts + 5);
        }

        [Fact]
        public async Task CreateRoomThenInfo()
        {
            // A create for room "bad" with 0 as its second argument is refused with code 400.
            Assert.Equal(400, (await Call<SSCreateRoomRes>("create bad 0 1")).Code);

            var created = await Call<SSCreateRoomRes>("create c1 2 11 12");
            Assert.Equal((0, "c1"), (created.Code, created.RoomId));
            // A duplicate room id still returns Code 0, but with this message and an empty RoomId,
            // so only RoomId tells the two results apart.
            var again = await Call<SSCreateRoomRes>("create c1 2 11");
            Assert.Equal((0, "Room already exists", ""), (again.Code, again.Message, again.RoomId));

            // One frame builds the room. After it, info reports Waiting, with the first listed
            // uid, 11, as Creator.
            Frames(1);
            var info = await Call<SSGetRoomInfoRes>("info c1");
            Assert.Equal(("c1", (int)RoomStatus.Waiting, 11L), (info.RoomId, info.Status, info.Creator));
            Assert.Equal(new[] { 11L, 12L }, info.Players.Select(p => p.Uid).OrderBy(u => u));
            // Calls records each outgoing RPC as a string that starts with its name and holds a
            // JSON body in which the room id is quoted.
            Assert.Contains(m_battleMgr.Calls, c => c.StartsWith("SSSyncBattleCreateRoom") && c.Contains("\"c1\""));

            // An unknown room is reported as Status -1, not through an error code.
            Assert.Equal(-1, (await Call<SSGetRoomInfoRes>("info nope")).Status);
        }

        [Fact]
        public async Task RemoveRoomTearsItDown()
        {
            await Call<SSCreateRoomRes>("create d1 1 21");
            Frames(1);
            // The room and its scene are captured before removal so the test can check afterwards
            // that both are destroyed.
            Assert.True(BattleRoomManager.Instance.TryGetRoom("d1", out BattleRoom room));
            var scene = room.scene;
            int scenes = BattleSceneManager.Instance.UsedSceneCount;

            Assert.Equal(0, (await Call<SSCommonRes>("remove d1 3")).Code);
            Frames(1);
            Assert.False(BattleRoomManager.Instance.HasRoomId("d1"));
            Assert.False(scene.IsValid());
            // Unity's overloaded == makes the kept reference compare equal to null once the object
            // is destroyed.
            Assert.True(room == null);
            Assert.Equal(scenes - 1, BattleSceneManager.Instance.UsedSceneCount);
            Assert.Equal(-1, (await Call<SSGetRoomInfoRes>("info d1")).Status);
            // Removing the same room a second time gives 400.
            Assert.Equal(400, (await Call<SSCommonRes>("remove d1")).Code);
        }

        [Fact]
        public async Task RoomNobodyJoinsExpiresAfter90Seconds()
        {
            await Call<SSCreateRoomRes>("create e1 1 31");
            Frames(1);
            // Traced: 1/60 s + 88 s ≈ 88.02 s, which keeps the room. Four more 1 s frames reach ≈
            // 92.02 s, which is past 90 s, so the room is gone.
            Frames(88, 1f);
            Assert.True(BattleRoomManager.Instance.HasRoomId("e1"));
            Frames(4, 1f);
            Assert.False(BattleRoomManager.Instance.HasRoomId("e1"));
            // The removal reaches the battle manager asynchronously. The loop polls up to 100 × 50
            // ms = 5 s before the assertion checks that delCode is ROOM_TIMEOUT.
            for (int i = 0; i < 100 && !m_battleMgr.Calls.Any(c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"e1\"")); i++) await Task.Delay(50);
            Assert.Contains(m_battleMgr.Calls, c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"e1\"") && c.Contains($"\"delCode\": {(int)JalveDex.FAUnitMode.GFReason.ROOM_TIMEOUT}"));
        }

        /// <summary>
        /// Runs the example's start command with a battle-manager stand-in of its own, and calls body
        /// once the server has registered.
        /// </summary>
        static async Task WithExample(string args, Func<BattleMgrService, SSRegisterBattleReq, Task> body)
        {
            // Binding port 0 lets the OS pick a free port. The listener is then stopped so that
            // BattleMgrService can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var battleMgr = new BattleMgrService(TextWriter.Null);
            battleMgr.Start("127.0.0.1", port);

            string dll = typeof(BattleServerExample.Program).Assembly.Location;
            // Runs the example's assembly through the dotnet host, using DOTNET_HOST_PATH when it
            // is set and otherwise "dotnet" on PATH.
            var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet",
                $"\"{dll}\" --battlemgraddr=127.0.0.1:{port} {args}")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(dll),
            };
            using Process process = Process.Start(info);
            // Stdout is read and discarded so the child's redirected output pipe never fills and
            // blocks it.
            process.OutputDataReceived += (_, _) => { };
            process.BeginOutputReadLine();
            try
            {
                await body(battleMgr, await battleMgr.Registered.WaitAsync(TimeSpan.FromSeconds(30)));
            }
            finally
            {
                // "quit" on stdin asks the example to stop. If it has not exited within 10 s, it
                // is killed, and the battle manager is stopped in every case.
                process.StandardInput.WriteLine("quit");
                if (!process.WaitForExit(10000)) process.Kill();
                await battleMgr.StopAsync();
            }
        }

        [Fact]
        public Task CommandLineReachesTheServer() => WithExample("--battlename=CmdLine01 -port 7790", async (battleMgr, registered) =>
        {
            // The --battlename and -port options must reach the registration request.
            Assert.Equal(("CmdLine01", 7790), (registered.BattleName, registered.Port));
            Assert.Equal(0, ((SSCreateRoomRes)await battleMgr.Command("create p1 1 1")).Code);
        });

        [Fact]
        public Task JoinWithAnUnlistedUidIsRefused() => WithExample("-port 7791", async (battleMgr, registered) =>
        {
            await battleMgr.Command("create j1 2 41 42");
            // The example runs its own frames, so this polls up to 5 s until the room is Waiting.
            for (int i = 0; i < 100 && ((SSGetRoomInfoRes)await battleMgr.Command("info j1")).Status != (int)RoomStatus.Waiting; i++) await Task.Delay(50);
            var client = new GameClientStandIn.GameClient(TextWriter.Null);
            client.Command("connect 127.0.0.1:7791");
            try
            {
                // The client lives in this process, so its Mirror connection advances only while
                // this process runs frames.
                for (int i = 0; i < 200 && !Mirror.NetworkClient.isConnected; i++) { Frames(1); await Task.Delay(10); }
                // Uid 99 is not one of the room's listed uids (41, 42), so the answer must be
                // Error for match j1.
                client.Command("join j1 99");
                for (int i = 0; i < 200 && client.MatchAnswers.Count == 0; i++) { Frames(1); await Task.Delay(10); }
                var answer = Assert.Single(client.MatchAnswers);
                Assert.Equal((ClientMatchOperation.Error, "j1"), (answer.clientMatchOperation, answer.matchId));
            }
            finally
            {
                // Disconnecting in finally keeps Mirror's static client state from carrying into
                // the next test.
                client.Command("disconnect");
            }
        });
    }
}
