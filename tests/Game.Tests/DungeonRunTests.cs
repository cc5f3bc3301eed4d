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

        /// <summary>The client's object of the room's NPC of that row (a room holds several NPCs).</summary>
        internal static NpcNetworkEntity ClientNpc(int npcInfoId) => Mirror.NetworkClient.spawned.Values
            .Where(i => i != null).Select(i => i.GetComponent<NpcNetworkEntity>())
            .FirstOrDefault(n => n != null && n.data != null && n.data.m_nNpcInfoId == npcInfoId);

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
                Assert.True(await Until(() => npcs.GetAllNpc().Any(n => n.m_NpcData.m_nNpcInfoId == 1)));
                Assert.False(npcs.GetCanTransferState());

                KillWave(mode);
                Assert.True(await Until(() => mode.CurRoomFinished));
                Assert.Single(npcs.GetAllNpc(), n => n.m_NpcData.m_nNpcInfoId == 1);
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
                // so do its NPCs (the word and weapon-select NPCs, the exit): their positions are room positions too
                Assert.True(await Until(() => mode.m_gamePlay.m_npcManager.GetAllNpc().Count() == 3));
                Assert.All(mode.m_gamePlay.m_npcManager.GetAllNpc(), npc => Assert.Equal(mode.m_gamePlay.m_root.position.y, npc.transform.position.y, 1));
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
                // no player in sight (he steps back from the entrance): it walks its spawn point's patrol path
                partner.OnSetPos(partner.transform.position + Vector3.back * 30f);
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
        public async Task AWaveMonsterBitesThePlayerAtTheEntranceAndTheClientRevivesHim()
        {
            var (mode, client) = await StartRun("run6", 506);
            try
            {
                // the player stands at the room's entrance, in the room's band: the wave walks up and bites until he falls
                Partner partner = mode.m_gamePlay.GetPartner();
                Assert.True(await Until(() => partner.m_pData.IsDeath()));
                client.Command("cmd CmdOnRevive");
                Assert.True(await Until(() => !partner.m_pData.IsDeath()));
                Assert.Equal(partner.m_pData.m_pAttr.m_nMaxHp, partner.m_pData.m_pAttr.m_nHp);
                Assert.Equal(1, mode.AliveTimes);
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task TheFirstRoomsWordNpcOffersThreeWordsAndItsKillsDropCoins()
        {
            var (mode, client) = await StartRun("run7", 507);
            try
            {
                // the word NPC, an encounter element of node 101, offers DrawWordEntry 1
                Partner partner = mode.m_gamePlay.GetPartner();
                Assert.True(await Until(() => ClientNpc(3) != null));
                ClientNpc(3).CmdOnService(NpcSvrType.WorldSelect, 1);
                Assert.True(await Until(() => partner.m_rougeSkillMgr.CurrentOffer.Count == 3));
                // the node's kill drop (50 coins) falls where its monster dies
                foreach (int count in new[] { 3, 4 })
                {
                    Assert.True(await Until(() => Creater(mode).Monsters.Count == count));
                    KillWave(mode);
                }
                client.Command("cmd CmdPickAllDrop");
                Assert.True(await Until(() => partner.m_moneyMgr.GetGameMoney(1004) == 50));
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
                    Assert.True(await Until(() => mode.CurRoomFinished && npcs.GetCanTransferState()));
                    // the client uses the exit once it sees it
                    Assert.True(await Until(() => ClientNpc(1) != null));
                    ClientNpc(1).CmdOnService(NpcSvrType.Transfer, 0);
                    Assert.True(await Until(() => mode.CurFNode.Id == node + 1 && mode.m_pCRulePCtrl != null));
                    await EnteredRoom(mode, client);
                }
                Assert.Equal(3, mode.GetDepth());
                Assert.Equal("BossRoom", mode.CurUnitMap.m_sName);
                // the last room's boss changes phase under half its HP
                Assert.True(await Until(() => Creater(mode).Monsters.Any(m => m.m_MonsterData.m_phaseCtrl != null)));
                MonsterData boss = Creater(mode).Monsters.First(m => m.m_MonsterData.m_phaseCtrl != null).m_MonsterData;
                boss.m_pAttr.m_nHp = boss.m_pAttr.m_nMaxHp * 4 / 10;
                Assert.True(await Until(() => boss.m_phaseCtrl.CurrentPhaseIndex == 1));

                client.Command("cmd CmdRoomOver");
                Assert.True(await Until(() => mode.m_nGameReason == FAUnitMode.GFReason.FIX_SUCCESS));
                await Until(() => m_battleMgr.Calls.Any(c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"run2\"")));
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
                Assert.True(await Until(() => ClientNpc(2) != null));
                // a service the NPC does not offer does nothing
                ClientNpc(2).CmdOnService(NpcSvrType.Transfer, 0);
                Frames(3);
                Assert.Equal(FAUnitMode.GFReason.FROCE_QUIT, mode.m_nGameReason);

                ClientNpc(2).CmdOnService(NpcSvrType.LeaveGame, 0);
                Assert.True(await Until(() => mode.m_nGameReason == FAUnitMode.GFReason.FIX_SUCCESS));
                await Until(() => m_battleMgr.Calls.Any(c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"run3\"")));
                Assert.Contains(m_battleMgr.Calls, c => c.StartsWith("SSSyncRoomResultInfo") && c.Contains("\"run3\"") && c.Contains("\"isWin\": 1"));
            }
            finally
            {
                client.Command("disconnect");
            }
        }

        [Fact]
        public async Task AGivenUpRunReportsItsResultAndSettlementAndRefundsNothing()
        {
            var (mode, client) = await StartRun("run6", 506);
            try
            {
                BattleRoomData roomData = mode.m_gamePlay.m_room.roomData;
                roomData.players[506].pendingOutsideShopPurchases.Add(new PendingOutsideShopPurchase { goodsId = 1, priceType = 1, price = 10 });
                Assert.True(await Until(() => Creater(mode).Monsters.Count == 3));
                Partner partner = mode.m_gamePlay.GetPartner();
                Monster monster = Creater(mode).Monsters.First();
                BattleCtrl.OnDamage(partner.m_TargetableObjectData, monster.m_TargetableObjectData,
                    new DamageCfgParam { m_nDamageType = DamageType.NORMAL, m_nValue = 7 }, null, DamagePart.Body, monster.transform.position);
                long damage = roomData.players[506].totalDamage;
                Assert.True(damage > 0);

                client.Command("cmd CmdGiveUp");
                Assert.True(await Until(() => m_battleMgr.Calls.Any(c => c.StartsWith("SSBattleRemoveRoom") && c.Contains("\"run6\""))));
                var calls = m_battleMgr.Calls.Where(c => c.Contains("\"run6\"")).ToList();
                string result = Assert.Single(calls, c => c.StartsWith("SSSyncRoomResultInfo"));
                Assert.Contains("\"uid\": \"506\"", result);
                Assert.DoesNotContain("isWin", result);
                string settlement = Assert.Single(calls, c => c.StartsWith("SSSyncRoomGameOverInfo"));
                Assert.Contains($"\"totalDamage\": \"{damage}\"", settlement);
                Assert.True(roomData.roomResultSynced);
                Assert.DoesNotContain(m_battleMgr.Calls, c => c.StartsWith("SSBattleUpdateItem") && c.Contains("\"run6\""));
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
