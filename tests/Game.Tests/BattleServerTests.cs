/*
 * Checks two parts of the battle server. BattleMgrClient keeps retrying until a battle manager
 * appears at the config's address, then registers and forwards a save. BattleSceneManager hands
 * out scene slots, destroys a scene's objects on release and reuses freed slot indexes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Battle;
using Battle.ConfMgr;
using Battle.RpcService;
using BattleMgrStandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>The tests that use the battle manager's address and the player loop run alone.</summary>
    [CollectionDefinition("BattleMgr", DisableParallelization = true)]
    public class BattleMgrCollection { }

    /// <summary>
    /// The battle server against the battle-manager stand-in, over real gRPC channels on 127.0.0.1
    /// (the battle manager's address is the one in server_config.json).
    /// </summary>
    [Collection("BattleMgr")]
    public class BattleServerTests
    {
        /// <summary>
        /// Splits battleMgrAddr, which must be host:port, into its two parts.
        /// </summary>
        static (string host, int port) BattleMgrAddr()
        {
            string[] addr = MonoSingleton<ConfigManager>.Instance.Config.battleMgrAddr.Split(':');
            return (addr[0], int.Parse(addr[1]));
        }

        [Fact]
        public async Task RegistersWithRetriesThenSyncsTheSave()
        {
            var (host, port) = BattleMgrAddr();
            // The address set here is what registration reports as GrpcAddr.
            BattleMgrClient.Instance.SetGrpcAddr("127.0.0.1:50999");
            Task<bool> connect = BattleMgrClient.Instance.ConnectAsync();
            // For 1.5 s nothing listens at the address, and ConnectAsync must still be pending
            // then, which shows it retries instead of failing.
            await Task.Delay(1500);
            Assert.False(connect.IsCompleted);

            var battleMgr = new BattleMgrService(TextWriter.Null);
            battleMgr.Start(host, port);
            try
            {
                // Once the battle manager is listening, the retrying connect must succeed within
                // 20 s.
                Assert.True(await connect.WaitAsync(TimeSpan.FromSeconds(20)));
                Assert.True(BattleMgrClient.Instance.IsConnected);
                var registered = await battleMgr.Registered;
                Assert.Equal("127.0.0.1:50999", registered.GrpcAddr);
                Assert.Equal(MonoSingleton<ConfigManager>.Instance.Config.battleName, registered.BattleName);

                // The save is keyed by 7, and Saves keeps it under the same key. The loop polls up
                // to 100 × 50 ms for it to arrive.
                BattleMgrClient.Instance.SyncBattleStore(7, new BattleRoomData { roomId = "r1" }, "{\"saveState\":1}");
                for (int i = 0; i < 100 && !battleMgr.Saves.ContainsKey(7); i++) await Task.Delay(50);
                Assert.Equal("{\"saveState\":1}", battleMgr.Saves[7].StoreData);
                Assert.Equal("r1", battleMgr.Saves[7].RoomId);
            }
            finally
            {
                BattleMgrClient.Instance.Disconnect();
                await battleMgr.StopAsync();
            }
            // Checked after finally, so Disconnect must leave IsConnected false.
            Assert.False(BattleMgrClient.Instance.IsConnected);
        }

        [Fact]
        public void SceneSlotsAreReusedAndFreedWithTheirObjects()
        {
            var scenes = BattleSceneManager.Instance;
            var a = scenes.AllocScene(out int first);
            var b = scenes.AllocScene(out int second);
            var obj = new UnityEngine.GameObject("in first slot");
            // The object is moved into the first slot's scene so that releasing the slot can be
            // shown to destroy it.
            UnityEngine.SceneManagement.SceneManager.MoveGameObjectToScene(obj, a);
            Assert.Equal(a, obj.scene);

            scenes.ReleaseScene(first);
            Assert.False(a.IsValid());
            Assert.True(obj == null);
            // The freed index is handed out again, and the scene named BattleScene_{index} must
            // not be b.
            scenes.AllocScene(out int again);
            Assert.Equal(first, again);
            Assert.NotEqual(b, UnityEngine.SceneManagement.SceneManager.GetSceneByName($"BattleScene_{again}"));

            // Both slots are released so the shared manager is left as the test found it.
            scenes.ReleaseScene(again);
            scenes.ReleaseScene(second);
        }
    }
}
