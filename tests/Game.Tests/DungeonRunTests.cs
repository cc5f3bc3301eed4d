using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Battle;
using Battle.Grpc;
using Battle.RpcService;
using Battle.Server;
using JalveDex;
using TrueSync;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The dungeon run from the start, with the battle server as the example starts it, the
    /// battle-manager stand-in (players on partner 1) and a game client in this process: level 1
    /// of the tables is three nodes (101 -> 102 -> 103); each room has the waves FAMWInfo gives
    /// (3 monsters, then 4) and, once they are cleared, an exit NPC whose Transfer service moves
    /// the client on; the last node, with the boss, ends the run. Monsters patrol, chase the player in sight and cast.
    /// </summary>
    [Collection("BattleMgr")]
    public class DungeonRunTests : IClassFixture<BattleServerObjectFixture>
    {
        static int Port => MonoSingleton<Battle.ConfMgr.ConfigManager>.Instance.Config.port;
        readonly BattleMgrStandIn.BattleMgrService m_battleMgr;

        public DungeonRunTests(BattleServerObjectFixture fixture) => m_battleMgr = fixture.BattleMgr;

        static void Frames(int count, float deltaTime = 1f / 60f) => PlayerLoop.Run(count, deltaTime);

        /// <summary>Runs frames (and lets timers and the network go on) until cond holds, up to 10 s.</summary>
        static async Task<bool> Until(Func<bool> cond)
        {
            for (int i = 0; i < 1000 && !cond(); i++) { Frames(1); await Task.Delay(10); }
            return cond();
        }

        /// <summary>
        /// A room created for uid, joined by a client whose handshake (partner created, game
        /// started) starts the mode: frames run until its run has started.
        /// </summary>
        async Task<(FAUnitMode mode, GameClientStandIn.GameClient client)> StartRun(string roomId, long uid)
        {
            await m_battleMgr.Command($"create {roomId} 1 {uid} partner=1");
            BattleRoom room = null;
            Assert.True(await Until(() => BattleRoomManager.Instance.TryGetRoom(roomId, out room)));
            var client = new GameClientStandIn.GameClient(TextWriter.Null);
            client.Command($"connect 127.0.0.1:{Port}");
            Assert.True(await Until(() => Mirror.NetworkClient.isConnected));
            client.Command($"join {roomId} {uid}");
            Assert.True(await Until(() => Mirror.NetworkClient.localPlayer != null));
            client.Command($"set PartnerNetworkEntityUp.m_clientState {NetworkClientState.CreatePartner}");
            Assert.True(await Until(() => room.gamePlay.m_players.ContainsKey(uid)));
            client.Command($"set PartnerNetworkEntityUp.m_clientState {NetworkClientState.GameStart}");
            Assert.True(await Until(() => (room.gamePlay?.m_game as FAUnitMode)?.m_pCRulePCtrl != null));
            var mode = Assert.IsAssignableFrom<FAUnitMode>(room.gamePlay.m_game);
            return (mode, client);
        }

        /// <summary>
        /// The client, having loaded the next room, reports the game started again (its state goes
        /// back through None, as a SyncVar hook runs on a change only): the room's objects show again.
        /// </summary>
        static async Task EnteredRoom(FAUnitMode mode, GameClientStandIn.GameClient client)
        {
            PartnerNetworkEntityUp state = mode.m_gamePlay.GetPartner().partnerNetworkEntityUp;
            client.Command($"set PartnerNetworkEntityUp.m_clientState {NetworkClientState.None}");
            Assert.True(await Until(() => state.m_clientState == NetworkClientState.None));
            client.Command($"set PartnerNetworkEntityUp.m_clientState {NetworkClientState.GameStart}");
            Assert.True(await Until(() => mode.m_gamePlay.m_room.m_pRoomNetworkEntity.m_gamePlayStatus == GamePlayStatus.GameStart));
        }

        static NpcCreater Creater(FAUnitMode mode) => mode.m_gamePlay.m_room.GetComponent<NpcCreater>();

        static void KillWave(FAUnitMode mode)
        {
            foreach (var monster in Creater(mode).Monsters.ToList()) monster.OnMonsterDeath();
        }

        [Fact]
        public async Task WavesFollowEachOtherThenTheExitOpens()
        {
            var (mode, client) = await StartRun("run1", 501);
            try
            {
                Assert.Equal(101, mode.CurFNode.Id);
                NpcManager npcs = mode.m_gamePlay.m_npcManager;
                Assert.True(await Until(() => Creater(mode).Monsters.Count == 3));
                Assert.All(Creater(mode).Monsters, m => Assert.Equal(10001, m.m_MonsterData.MonsterCfgData.m_nMonsterID));

                KillWave(mode);
                // the second wave: 2 at once, 2 a second later
                Assert.True(await Until(() => Creater(mode).Monsters.Count == 2));
                Assert.True(await Until(() => Creater(mode).Monsters.Count == 4));
                Assert.False(mode.CurRoomFinished);
                // the exit stands, locked while the room's area is not done
                Assert.True(await Until(() => npcs.GetAllNpc().Any()));
                Assert.False(npcs.GetCanTransferState());

                KillWave(mode);
                Assert.True(await Until(() => mode.CurRoomFinished));
                var exit = Assert.Single(npcs.GetAllNpc());
                Assert.Equal(1, exit.m_NpcData.m_nNpcInfoId);
                Assert.True(npcs.GetCanTransferState());
                Assert.Equal(102, mode.m_gamePlay.m_room.m_pRoomNetworkEntity.m_nNextFANConfig);
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task MonstersWalkTheGroundTheMapDeclares()
        {
            var (mode, client) = await StartRun("run4", 504);
            try
            {
                // the map prefab's tagged ground, baked by its LocalNavMeshBuilder, carries the monsters
                Assert.True(await Until(() => Creater(mode).Monsters.Count == 3));
                var monsters = Creater(mode).Monsters.ToList();
                Assert.All(monsters, m => Assert.True(m.AITree.LockStepAgent.isOnNavMesh));
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task ThePlayerEntersInItsRoomWhereTheClientSeesTheWave()
        {
            var (mode, client) = await StartRun("run6", 506);
            try
            {
                // the entrance is a room position: the player stands in the room's band, with its monsters
                Assert.Equal(mode.m_gamePlay.m_root.position.y, mode.m_gamePlay.GetPartner().transform.position.y, 1);
                Assert.True(await Until(() => Mirror.NetworkClient.spawned.Values.Count(i => i != null && i.GetComponent<MonsterNetworkEntity>() != null) == 3));
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task AWaveMonsterPatrolsChasesThePlayerCastsAndGoesFree()
        {
            var (mode, client) = await StartRun("run5", 505);
            try
            {
                Assert.True(await Until(() => Creater(mode).Monsters.Count == 3));
                Monster monster = Creater(mode).Monsters.First();
                Partner partner = mode.m_gamePlay.GetPartner();
                // no player in sight: it walks its spawn point's patrol path
                Vector3 born = monster.transform.position;
                Assert.True(await Until(() => Vector3.Distance(monster.transform.position, born) > 1f));
                Assert.Equal(AI_State.Free, monster.AITree.Aiinfo.m_nState);

                // the player keeps 8 m in front of the walking monster, inside its 12 m sight, until it is noticed
                Assert.True(await Until(() =>
                {
                    if (monster.AITree.Aiinfo.m_nState == AI_State.Free) partner.OnSetPos(monster.transform.position + monster.transform.forward * 8f);
                    return monster.AITree.Aiinfo.m_nState == AI_State.Fight && monster.AITree.GetTargetEntity() == partner;
                }));
                // it runs up to its reach and casts its skill
                Assert.True(await Until(() => monster.m_pSkillCon.IsDoingSkill(1001)));
                Assert.InRange(Vector3.Distance(monster.transform.position, partner.transform.position), 0f, 2.5f);

                // the player falls: with no target left it goes back to free
                partner.m_TargetableObjectData.m_pAttr.m_nHp = 0;
                Assert.True(await Until(() => monster.AITree.Aiinfo.m_nState == AI_State.Free));
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task TheClientMovesRoomByRoomAndTheLastNodeEndsTheRun()
        {
            var (mode, client) = await StartRun("run2", 502);
            try
            {
                NpcManager npcs = mode.m_gamePlay.m_npcManager;
                foreach (int node in new[] { 101, 102 })
                {
                    Assert.Equal(node, mode.CurFNode.Id);
                    client.Command("cmd CmdRoomOver");
                    Assert.True(await Until(() => mode.CurRoomFinished && npcs.GetAllNpc().Any() && npcs.GetCanTransferState()));
                    // the client uses the exit once it sees it
                    Assert.True(await Until(() => Mirror.NetworkClient.spawned.Values.Any(i => i != null && i.GetComponent<NpcNetworkEntity>() != null)));
                    client.Command("cmd CmdOnService Transfer 0");
                    Assert.True(await Until(() => mode.CurFNode.Id == node + 1 && mode.m_pCRulePCtrl != null));
                    await EnteredRoom(mode, client);
                }
                Assert.Equal(3, mode.GetDepth());
                // the last room's boss changes phase under half its HP
                Assert.True(await Until(() => Creater(mode).Monsters.Any(m => m.m_MonsterData.m_phaseCtrl != null)));
                MonsterData boss = Creater(mode).Monsters.First(m => m.m_MonsterData.m_phaseCtrl != null).m_MonsterData;
                boss.m_pAttr.m_nHp = boss.m_pAttr.m_nMaxHp * 4 / 10;
                Assert.True(await Until(() => boss.m_phaseCtrl.CurrentPhaseIndex == 1));

                client.Command("cmd CmdRoomOver");
                Assert.True(await Until(() => mode.m_nGameReason == FAUnitMode.GFReason.FIX_SUCCESS));
                for (int i = 0; i < 100 && !m_battleMgr.Calls.Any(c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"run2\"")); i++) await Task.Delay(50);
                Assert.Contains(m_battleMgr.Calls, c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"run2\"")
                    && c.Contains($"\"delCode\": {(int)FAUnitMode.GFReason.FIX_SUCCESS}"));
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task LeaveServiceEndsTheRunAsASuccess()
        {
            var (mode, client) = await StartRun("run3", 503);
            try
            {
                // the leave NPC, before the room's exit appears
                mode.m_gamePlay.m_npcManager.CreateNpc_Room(2, new Vector3(0, 0, 3), Vector3.zero, 0);
                Assert.True(await Until(() => Mirror.NetworkClient.spawned.Values.Any(i => i != null && i.GetComponent<NpcNetworkEntity>() != null)));
                // a service the NPC does not offer does nothing
                client.Command("cmd CmdOnService Transfer 0");
                Frames(3);
                Assert.Equal(FAUnitMode.GFReason.FROCE_QUIT, mode.m_nGameReason);

                client.Command("cmd CmdOnService LeaveGame 0");
                Assert.True(await Until(() => mode.m_nGameReason == FAUnitMode.GFReason.FIX_SUCCESS));
                for (int i = 0; i < 100 && !m_battleMgr.Calls.Any(c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"run3\"")); i++) await Task.Delay(50);
                Assert.Contains(m_battleMgr.Calls, c => c.StartsWith("SSSyncRoomInfo") && c.Contains("\"run3\""));
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public void TeleportBlocksNeverGoBelowNone()
        {
            var manager = new NpcManager();
            manager.ChangeCanTransfer(true);
            Assert.True(manager.GetCanTransferState());
            manager.ChangeCanTransfer(false);
            Assert.False(manager.GetCanTransferState());
            manager.ChangeCanTransfer(true);
            Assert.True(manager.GetCanTransferState());
        }
    }
}
