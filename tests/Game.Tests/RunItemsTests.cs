/*
 * Tests a player's run items on a real room built the way the server builds one: weapons and the
 * clip counts kept in sync, drops and picking up, the weapon and word offers, the store, mystery
 * chests, the smith, and the encoding of synced objects. NewPartner creates a fresh room in its
 * own scene for each test, so the tests share no player state. Timed effects such as a reload move
 * forward only through Frames, which advances the room's clock together with the player loop. The
 * last two tests use Mirror's writer and reader alone, with no room, to check full and delta
 * serialisation.
 */
using Battle;
using System.Collections.Generic;
using System.Threading.Tasks;
using Battle.ConfMgr;
using Battle.RpcService;
using JalveDex;
using Mirror;
using RougeSkill;
using TrueSync;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The run's items: weapons (equip, switch, fire, reload with the clip synced), drops and pick-up, the
    /// three-word offer, the run's store, mystery chests, the smith, and the GH sync encoding.
    /// NewPartner builds a player the way the room does.
    /// </summary>
    [Collection("PlayerLoop")]
    public class RunItemsTests
    {
        /// <summary>
        /// The item id the money manager counts run money under, both when picked up and when
        /// spent.
        /// </summary>
        const int Money = 1004;

        /// <summary>
        /// A player of a room started as the server starts it, with the player listed in its data,
        /// built by the room's entity manager (no connection: the player is not spawned to a client).
        /// </summary>
        static Partner NewPartner()
        {
            // Reading the config manager instance first makes its tables available before the room
            // and the player are built.
            _ = MonoSingleton<ConfigManager>.Instance;
            var roomGo = new GameObject("room");
            roomGo.AddComponent<NetworkIdentity>();
            roomGo.AddComponent<BattleRoomNetworkEntity>();
            var room = roomGo.AddComponent<BattleRoom>();
            // A fresh scene name for every call keeps rooms from different tests apart.
            var scene = SceneManager.CreateScene("items" + System.Guid.NewGuid().ToString("N"));
            SceneManager.MoveGameObjectToScene(roomGo, scene);
            var roomData = new BattleRoomData { roomId = "items" };
            // The player must be listed under uid 1 because CreatePartner below builds player 1.
            // It passes no connection.
            roomData.players[1] = new RoomPlayerData { uid = 1 };
            room.Initialize(scene, roomData);
            return room.gamePlay.m_entityManager.CreatePartner(null, 1);
        }

        /// <summary>
        /// Frames on the game's own thread, as the server runs them: without xunit's synchronization
        /// context, the room timer's awaits resume in the player loop rather than on the thread pool.
        /// </summary>
        static void Frames(GamePlay gamePlay, int count)
        {
            // Reset on every call because the test framework may restore its own context between
            // awaits.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            for (int i = 0; i < count; i++)
            {
                // The room timer runs on m_time, so it moves forward by the same 1/60 s as each
                // frame. After 100 frames about 1.67 s have passed.
                gamePlay.m_time += 1f / 60f;
                PlayerLoop.Run(1, 1f / 60f);
            }
        }

        static WeaponItemData GiveWeapon(Partner partner, int weaponId)
        {
            var weapon = WeaponMgr.CreateWeaponData(weaponId, 0, new List<int>());
            // Goes through the pick-up path, as picking a dropped weapon would, rather than
            // equipping it directly.
            partner.m_dropItemMgr.PickDropWeapon(weapon, 0, false);
            return weapon;
        }

        [Fact]
        public void EquipFireReloadAndSwitchKeepTheClipSynced()
        {
            var partner = NewPartner();
            var first = GiveWeapon(partner, 4001);
            var second = GiveWeapon(partner, 4002);
            var up = partner.partnerNetworkEntityUp;
            // The first weapon given becomes the held one, and the synced first slot reports its
            // full clip of 30.
            Assert.Same(first, partner.m_pWeaponManager.GetWeaponItem());
            Assert.Equal(30, up.weaponOne.m_clipSize);

            partner.playerNetworkEntity.CmdWeaponFire();
            partner.playerNetworkEntity.CmdWeaponFire();
            Assert.Equal(28, partner.m_pWeaponManager.Get_CurrWeaponRemainClip());
            Assert.Equal(28, up.weaponOne.m_clipSize);
            // Two shots take the clip from 30 to 28, and the manager, the synced slot and the
            // weapon's own data must agree.
            Assert.Equal(28, first.leftClips);

            // The reload refills the clip when its time (1.5 s) has passed on the room timer.
            partner.playerNetworkEntity.CmdWeaponReload();
            // The reload does not refill at once; the clip stays at 28 until its time passes.
            Assert.Equal(28, up.weaponOne.m_clipSize);
            Frames(partner.m_GamePlay, 100);
            // About 1.67 s have passed, which is beyond the 1.5 s reload, so the clip is full
            // again.
            Assert.Equal(30, up.weaponOne.m_clipSize);

            partner.playerNetworkEntity.CmdWeaponFire();
            partner.playerNetworkEntity.CmdSwitchWeapon();
            Assert.Same(second, partner.m_pWeaponManager.GetWeaponItem());
            Assert.Equal((int)WeaponPos.weaponTwo, up.mainWeaponPos);
            // One shot after the refill leaves 29, and the first weapon keeps that count after the
            // switch.
            Assert.Equal(29, first.leftClips);
            // The synced second slot shows the second weapon's own clip, 8.
            Assert.Equal(8, up.weaponTow.m_clipSize);
        }

        [Fact]
        public void EmptyClipRefusesToFire()
        {
            var partner = NewPartner();
            GiveWeapon(partner, 4002);
            partner.m_pPlayerWeapon.SetClip(0, true);
            // An empty clip with a reload under way must refuse to fire and leave the clip at 0.
            partner.m_pPlayerWeapon.reloading = true;
            Assert.False(partner.m_pWeaponManager.Fire());
            Assert.Equal(0, partner.partnerNetworkEntityUp.weaponOne.m_clipSize);
        }

        [Fact]
        public void DropsArePickedOneOrAll()
        {
            var partner = NewPartner();
            var money = partner.m_dropItemMgr.DroppedByItem(Money, 1, 25, Vector3.zero, Vector3.zero, DropItemHelper.Reason.EleDropItem);
            var weapon = partner.m_dropItemMgr.DroppedByItem(3004, 2, 1, Vector3.one, Vector3.zero, DropItemHelper.Reason.EleDropItem);
            partner.m_dropItemMgr.DroppedByItem(3001, 3, 1, Vector3.one, Vector3.zero, DropItemHelper.Reason.EleDropItem);

            Assert.True(partner.m_dropItemMgr.m_dropItems.ContainsKey(money.m_uid));
            partner.playerNetworkEntity.CmdPickDropItem(money.m_uid);
            // Picking money adds its count, 25, to the run money.
            Assert.Equal(25, partner.m_moneyMgr.GetGameMoney(Money));
            // A uid already picked is gone, so a second pick fails.
            Assert.False(partner.m_dropItemMgr.PickItem(money.m_uid));

            // Picking all leaves the weapon on the ground.
            partner.playerNetworkEntity.CmdPickAllDrop();
            // Picking all takes the money and item 3001 but leaves the weapon drop, which must be
            // picked on its own.
            Assert.Equal(1, partner.m_dropItemMgr.m_szPickedItems[3001]);
            Assert.Single(partner.m_dropItemMgr.m_dropItems);
            Assert.True(partner.m_dropItemMgr.PickItem(weapon.m_uid));
            // Picking that drop equips weapon 4002.
            Assert.Equal(4002, partner.m_pWeaponManager.GetWeaponItem().weaponXml.m_nWeaponId);
        }

        [Fact]
        public void AKilledMonstersDropIsPickedUp()
        {
            var partner = NewPartner();
            var drops = partner.m_dropItemMgr.DroppedItems(1, new Vector3(2, 0, 3), 0, DropItemHelper.Reason.MONSTER_DEATH);
            // The fixed 5 money, then one roll of the list (an item, or 4 more money).
            Assert.InRange(drops.Count, 2, 2);
            Assert.Equal(2, new HashSet<int>(drops.ConvertAll(d => d.m_nDropId)).Count);
            partner.playerNetworkEntity.CmdPickAllDrop();
            Assert.Empty(partner.m_dropItemMgr.m_dropItems);
            int money = partner.m_moneyMgr.GetGameMoney(Money);
            // Either the roll gave 4 more money (5 + 4 = 9), or it gave item 3001 and the money
            // stays at 5.
            Assert.True(money == 9 || (money == 5 && partner.m_dropItemMgr.m_szPickedItems[3001] == 1));
        }

        [Fact]
        public void WeaponSelectOffersTheConfiguredWeapons()
        {
            var partner = NewPartner();
            var offer = partner.m_dropItemMgr.TryGetSelectWeapon(1);
            // The offer keeps the configured order; an id with no configuration gives null.
            Assert.Equal(new[] { 4001, 4002 }, offer.ConvertAll(w => w.weaponXml.m_nWeaponId));
            Assert.Null(partner.m_dropItemMgr.TryGetSelectWeapon(99));
        }

        [Fact]
        public void WorldSelectOffersThreeWordsAndTheChosenOneTakesEffect()
        {
            var partner = NewPartner();
            partner.m_rougeSkillMgr.InitRougeSkill(1);
            int finished = -1;
            Assert.True(partner.m_rougeSkillMgr.OpenAwardUI(1, id => finished = id, null));
            var offer = new List<WordEntryData>(partner.m_rougeSkillMgr.CurrentOffer);
            Assert.Equal(3, offer.Count);
            Assert.Equal(3, new HashSet<int>(offer.ConvertAll(w => w.m_nWordEntryId)).Count);
            // One offer at a time.
            Assert.False(partner.m_rougeSkillMgr.OpenAwardUI(1, null, null));

            int chosen = offer[0].m_nWordEntryId;
            // An id not in the offer is refused and leaves the offer open, so the real choice
            // below still works.
            Assert.False(partner.m_rougeSkillMgr.OnSelectWord(9999));
            Assert.True(partner.m_rougeSkillMgr.OnSelectWord(chosen));
            Assert.Equal(chosen, finished);
            Assert.True(partner.m_pData.m_rougeMgr.HasWord(chosen));
            Assert.Equal(1, partner.m_pData.m_rougeMgr.GetWordEntryData(chosen).m_nEffectiveNum);
            // Once a choice is made, every offered word's reserved count returns to 0, including
            // words not chosen.
            Assert.All(offer, w => Assert.Equal(0, w.m_nReservedNum));
            Assert.Empty(partner.m_rougeSkillMgr.CurrentOffer);
        }

        [Fact]
        public void WordEffectsChangeTheSmithCostAndGoAwayWithTheWord()
        {
            var partner = NewPartner();
            var rouge = partner.m_pData.m_rougeMgr;
            Assert.True(rouge.AddWord(5003, partner.m_pData, 0, false, false, false));
            // With word 5003 held, a smith cost of 30 becomes 15.
            Assert.Equal(15, partner.m_wordEntryComEffMgr.GetSmithEnhanceCost(30));
            Assert.True(rouge.DeleteWord(5003, partner.m_pData, false, 0));
            Assert.Equal(30, partner.m_wordEntryComEffMgr.GetSmithEnhanceCost(30));
            // A second delete of a word no longer held fails.
            Assert.False(rouge.DeleteWord(5003, partner.m_pData, false, 0));
        }

        [Fact]
        public async Task StoreSellsForRunMoney()
        {
            var partner = NewPartner();
            partner.m_rougeSkillMgr.InitRougeSkill(1);
            partner.m_storeMgr.OpenStrore(0, 1, null, null);
            var store = partner.m_storeMgr.GetStoreData();
            Assert.Equal(2, store.m_szCurrentGoodList.Count);
            var item = store.GetGoods(1);

            // The new player has less than the goods' price, so the cost check fails until money
            // is added.
            Assert.False(partner.m_storeMgr.CheckGoodsCost(item));
            partner.m_moneyMgr.Add_GameMoney(Money, 15, "test");
            Assert.True(partner.m_storeMgr.CheckGoodsCost(item));
            // Paying and delivering are separate steps: SubGoodsCostAsync takes the money and
            // OnSelectWord hands over the goods.
            Assert.True(await partner.m_storeMgr.SubGoodsCostAsync(item));
            partner.m_storeMgr.OnSelectWord(item, store, 0);
            Assert.Equal(5, partner.m_moneyMgr.GetGameMoney(Money));
            // 15 - 5 = 10 was spent, and ConsumeCount records that 10 under the money id.
            Assert.Equal(10, partner.m_moneyMgr.ConsumeCount[Money]);
            Assert.Equal(1, partner.m_dropItemMgr.m_szPickedItems[3001]);
            // After one sale these goods cannot be bought again.
            Assert.False(item.IsCanBuy());

            // A word goods: the word takes effect.
            var word = store.GetGoods(2);
            partner.m_moneyMgr.Add_GameMoney(Money, 20, "test");
            Assert.True(await partner.m_storeMgr.SubGoodsCostAsync(word));
            partner.m_storeMgr.OnSelectWord(word, store, 0);
            Assert.True(partner.m_pData.m_rougeMgr.HasWord(word.m_pWordEntryData.m_nWordEntryId));
            // The word goods are also sold once, so paying a second time is refused.
            Assert.False(await partner.m_storeMgr.SubGoodsCostAsync(word));
        }

        [Fact]
        public void MysteryChestOpensWithAWordAndRerollsAsTheRuleAllows()
        {
            var partner = NewPartner();
            var chest = partner.m_mChestMgr.GetMChestData(1, 2, 7);
            Assert.Contains(chest.m_buyWordEntity, new[] { 5001, 5002 });
            Assert.Equal(1, chest.m_chestGroupId);
            Assert.Equal(1, partner.m_mChestMgr.GetMaxRefreshTimes());
            // The same arguments return the same chest object rather than rolling a new one.
            Assert.Same(chest, partner.m_mChestMgr.GetMChestData(1, 2, 7));

            Assert.True(partner.m_mChestMgr.RefreshChest(2, 7, out var refreshed));
            Assert.Equal(0, refreshed.m_canRefreshTimes);
            Assert.False(partner.m_mChestMgr.RefreshChest(2, 7, out _));
            // A group id with no configuration gives null.
            Assert.Null(partner.m_mChestMgr.GetMChestData(99, 2, 8));
        }

        /// <summary>The smith's rules read the room's NPCs: the player must be in a room (integration).</summary>
        [Fact]
        public void SmithEnhancesAWeaponForRunMoney()
        {
            var partner = NewPartner();
            var weapon = GiveWeapon(partner, 4001);
            partner.m_moneyMgr.Add_GameMoney(Money, 40, "test");

            partner.playerNetworkEntity.CmdSmithEnhanceWeapon(0, 1, weapon.m_nUniqueID);
            Assert.Equal(1, weapon.enHanCementLevel);
            // Level 1 costs 30: 40 - 30 = 10 left.
            Assert.Equal(10, partner.m_moneyMgr.GetGameMoney(Money));

            // Level 2 costs 60: refused, nothing changes.
            partner.playerNetworkEntity.CmdSmithEnhanceWeapon(0, 1, weapon.m_nUniqueID);
            Assert.Equal(1, weapon.enHanCementLevel);
            Assert.Equal(10, partner.m_moneyMgr.GetGameMoney(Money));
        }

        static T RoundTrip<T>(SyncObject server, T client, System.Action change) where T : SyncObject
        {
            var writer = new NetworkWriter();
            // The client first receives the full state. ClearChanges then makes sure the delta
            // holds only what change() does, not the initial values.
            server.OnSerializeAll(writer);
            client.OnDeserializeAll(new NetworkReader(writer.ToArray()));
            server.ClearChanges();
            change();
            writer = new NetworkWriter();
            server.OnSerializeDelta(writer);
            client.OnDeserializeDelta(new NetworkReader(writer.ToArray()));
            return client;
        }

        [Fact]
        public void IntChangesReadBackTheSameInEveryReader()
        {
            var chest = new SyncMChestData();
            // A negative value and values above one byte check that ints are written and read back
            // alike.
            var chestCopy = RoundTrip(chest, new SyncMChestData(), () => { chest.m_ruleId = 300; chest.m_times = -2; });
            Assert.Equal(300, chestCopy.m_ruleId);
            Assert.Equal(-2, chestCopy.m_times);

            var skill = new SyncSkillBaseData();
            var skillCopy = RoundTrip(skill, new SyncSkillBaseData(), () => { skill.m_nSkillID = 70001; skill.m_state = 3; });
            Assert.Equal(70001, skillCopy.m_nSkillID);
            Assert.Equal(3, skillCopy.m_state);
        }

        [Fact]
        public void StoreListSyncsAddsChangesAndRemoves()
        {
            var server = new SyncStoreData();
            // The server copy is initialised before its list is used.
            server.OnInitialized();
            server.m_nStoreId = 1;
            var a = new SyncGoodsData { };
            a.m_nID = 1;
            server.m_szCurrentGoodList.Add(a);
            var client = RoundTrip(server, new SyncStoreData(), () =>
            {
                var b = new SyncGoodsData();
                b.m_nID = 2;
                server.m_szCurrentGoodList.Add(b);
                a.m_nBuyCount = 1;
                server.m_szCurrentGoodList.Remove(a);
                // Within one delta: b is added, a is changed and then removed, and b is changed
                // after being added. The client must end with b alone, carrying its later price.
                b.m_nPrice = 9;
            });
            Assert.Equal(1, client.m_szCurrentGoodList.Count);
            Assert.Equal(2, client.m_szCurrentGoodList[0].m_nID);
            Assert.Equal(9, client.m_szCurrentGoodList[0].m_nPrice);
        }
    }
}
