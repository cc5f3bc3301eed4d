/*
 * Runs one uid through a save-and-continue cycle across two rooms. StartRun creates a room through
 * the battle-manager service, connects a game client to the server port, joins, and moves the
 * partner's client state on until the mode's rule controller exists. Until drives the player loop
 * one frame at a time between checks, so each step waits on server state that can be observed
 * rather than on a fixed delay. The first room changes the partner, clears both waves, transfers
 * to node 102 and is removed, which leaves a save under the uid; the second room must come up with
 * that state.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Battle;
using Battle.RpcService;
using Battle.Server;
using JalveDex;
using TrueSync;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A trial run (team mode 1) from the start, with the battle-manager stand-in and a game client:
    /// played to its second room and left, its save is kept by the battle manager; a new room the
    /// player creates gets the save back and continues the run in the saved room.
    /// </summary>
    [Collection("BattleMgr")]
    public class SaveContinueTests : IClassFixture<BattleServerObjectFixture>
    {
        /// <summary>
        /// Read from the loaded config on each access; the client connects to this port on the
        /// local host.
        /// </summary>
        static int Port => MonoSingleton<Battle.ConfMgr.ConfigManager>.Instance.Config.port;
        /// <summary>
        /// Used both to send create and remove commands and to read back the saves it holds by uid.
        /// </summary>
        readonly BattleMgrStandIn.BattleMgrService m_battleMgr;

        public SaveContinueTests(BattleServerObjectFixture fixture) => m_battleMgr = fixture.BattleMgr;

        /// <summary>
        /// Returns the last evaluation of cond, so a condition that turns true on the final frame
        /// still passes. The cap is 1000 polls of one 1/60 s frame plus a 10 ms yield each, so a
        /// wait lasts at least about ten seconds before failing.
        /// </summary>
        static async Task<bool> Until(Func<bool> cond)
        {
            // The condition is checked before each frame, so one that already holds costs no
            // frame.
            for (int i = 0; i < 1000 && !cond(); i++) { PlayerLoop.Run(1, 1f / 60f); await Task.Delay(10); }
            return cond();
        }

        /// <summary>
        /// Each step waits on the one before it: the room exists, the client is connected, the
        /// local player is spawned, the partner is in m_players, and then the FAUnitMode has its
        /// rule controller.
        /// </summary>
        async Task<(FAUnitMode mode, GameClientStandIn.GameClient client)> StartRun(string roomId, long uid)
        {
            // The uid given here must match the one sent with join, and the save is later kept
            // under it (Saves.ContainsKey(601)).
            await m_battleMgr.Command($"create {roomId} 1 {uid} partner=1 team=1");
            BattleRoom room = null;
            Assert.True(await Until(() => BattleRoomManager.Instance.TryGetRoom(roomId, out room)));
            var client = new GameClientStandIn.GameClient(TextWriter.Null);
            client.Command($"connect 127.0.0.1:{Port}");
            Assert.True(await Until(() => Mirror.NetworkClient.isConnected));
            client.Command($"join {roomId} {uid}");
            Assert.True(await Until(() => Mirror.NetworkClient.localPlayer != null));
            // CreatePartner is set first, and the server is waited on to register the player,
            // before GameStart is set.
            client.Command($"set PartnerNetworkEntityUp.m_clientState {NetworkClientState.CreatePartner}");
            Assert.True(await Until(() => room.gamePlay.m_players.ContainsKey(uid)));
            client.Command($"set PartnerNetworkEntityUp.m_clientState {NetworkClientState.GameStart}");
            // The null-conditionals let this poll run before gamePlay or its game exist.
            Assert.True(await Until(() => (room.gamePlay?.m_game as FAUnitMode)?.m_pCRulePCtrl != null));
            return (Assert.IsAssignableFrom<FAUnitMode>(room.gamePlay.m_game), client);
        }

        static NpcCreater Creater(FAUnitMode mode) => mode.m_gamePlay.m_room.GetComponent<NpcCreater>();

        /// <summary>
        /// One id per slot, with 0 for an empty slot; a partner holding only its first weapon gives
        /// [id, 0].
        /// </summary>
        static int[] Weapons(Partner partner) => new[] { partner.partnerNetworkEntityUp.weaponOne, partner.partnerNetworkEntityUp.weaponTow }
            .Select(w => w.m_weaponItemData?.weaponXml?.m_nWeaponId ?? 0).ToArray();

        [Fact]
        public async Task ARunLeftInItsSecondRoomContinuesThereInANewRoom()
        {
            var (mode, client) = await StartRun("save1", 601);
            int word;
            int[] weapons;
            try
            {
                // The run starts at node 101.
                Assert.Equal(101, mode.CurFNode.Id);
                // in the first room the player takes a word (World select), two weapons (Weapon select) and coins, and loses 30 HP
                Partner partner = mode.m_gamePlay.GetPartner();
                Assert.True(partner.m_rougeSkillMgr.OpenAwardUI(1, null, null));
                // The first offered word is kept, to check it is still held after the reload.
                word = partner.m_rougeSkillMgr.CurrentOffer[0].m_nWordEntryId;
                Assert.True(partner.m_rougeSkillMgr.OnSelectWord(word));
                foreach (var weapon in partner.m_dropItemMgr.TryGetSelectWeapon(1)) partner.m_dropItemMgr.PickDropWeapon(weapon, 0, false);
                weapons = Weapons(partner);
                // The later check expects exactly 25 of money type 1, so the run starts with none.
                partner.m_moneyMgr.Add_GameMoney(1, 25, "test");
                // The later check expects 70 HP, so the partner starts this run at 100.
                partner.m_pData.m_pAttr.AddHp(-30, "test", false);
                // the room played out: both waves killed, its area ends and the run is saved
                foreach (int count in new[] { 3, 4 })
                {
                    // Each wave is waited on until it has fully spawned (3 monsters, then 4). The
                    // kills loop over a copy of the list, not over the live list.
                    Assert.True(await Until(() => Creater(mode).Monsters.Count == count));
                    foreach (var monster in Creater(mode).Monsters.ToList()) monster.OnMonsterDeath();
                }
                Assert.True(await Until(() => mode.CurRoomFinished && mode.m_gamePlay.m_npcManager.GetCanTransferState()));
                Assert.True(await Until(() => DungeonRunTests.ClientNpc(1) != null));
                DungeonRunTests.ClientNpc(1).CmdOnService(NpcSvrType.Transfer, 0);
                // Arrival at node 102 also requires a rule controller for the new node.
                Assert.True(await Until(() => mode.CurFNode.Id == 102 && mode.m_pCRulePCtrl != null));
                await m_battleMgr.Command("remove save1");
                // The save must be stored under uid 601 and the room must be gone before the
                // client disconnects.
                Assert.True(await Until(() => m_battleMgr.Saves.ContainsKey(601) && !BattleRoomManager.Instance.TryGetRoom("save1", out _)));
            }
            finally
            {
                client.Command("disconnect");
            }

            (mode, client) = await StartRun("save2", 601);
            try
            {
                Assert.True(mode.m_gamePlay.m_szSaveDataMgr.useSaveData);
                // The run continues at the node it was saved in, not at 101.
                Assert.Equal(102, mode.CurFNode.Id);
                Partner partner = mode.m_gamePlay.GetPartner();
                Assert.True(partner.m_pData.m_rougeMgr.HasWord(word));
                Assert.Equal(weapons, Weapons(partner));
                Assert.Equal(25, partner.m_moneyMgr.GetGameMoney(1));
                Assert.Equal(70, partner.m_pData.m_pAttr.m_nHp);
            }
            finally
            {
                client.Command("disconnect");
            }
        }
    }
}
