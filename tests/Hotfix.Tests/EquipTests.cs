/*
 * Drives the booted hotfix game through its equip screens by clicks and taps and checks the result
 * in the item and equip models. Every test runs against the one shared game, so each adds the
 * necklaces it needs, reads back the newest ones by uid, and removes or spends them before it
 * ends. The main test upgrades and equips a Silver Necklace (101051), fuses three of them into a
 * Gold Necklace (101052), then levels that to 20. The others check one taken-back fuse piece, the
 * power shown on the Equip tab, and the refund from DoFuse called directly.
 */
using System.Linq;
using GameHotfix.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Hotfix.Tests
{
    /// <summary>
    /// The collection fixture boots the game once, so save data and open screens carry from one
    /// test to the next.
    /// </summary>
    [Collection("game")]
    public class EquipTests : System.IDisposable
    {
        private readonly HotfixGameFixture _game;
        /// <summary>
        /// The field initializer runs with each new test instance, so gold and diamonds are read
        /// before that test starts.
        /// </summary>
        private readonly HotfixGameFixture.Purse _purse = new HotfixGameFixture.Purse();

        public EquipTests(HotfixGameFixture game)
        {
            _game = game;
        }

        /// <summary>
        /// Runs after each test: closes any reward dialogs, puts gold and diamonds back, and
        /// returns to the home menu so the next test starts from there.
        /// </summary>
        public void Dispose()
        {
            _game.ClaimRewards();
            _purse.Dispose();
            _game.Click("menu/home");
            _game.Frames(5);
        }

        [Fact]
        public void NecklaceLevelsUpEquipsAndThreeOfARarityFuseIntoTheNextOnTheFuseScreen()
        {
            var pack = LocalDataManager.EquipPackData;
            for (int i = 0; i < 3; i++) ItemModel.Instance.Add("Test", 101051);
            // Takes the three highest uids, which the test treats as the three just added.
            var necklaces = pack.equips.Where(e => e.tid == 101051).OrderByDescending(e => e.uid).Take(3).ToList();
            Assert.Equal(3, necklaces.Count);
            ItemModel.Instance.Add("Test", 209008);
            ItemModel.Instance.Add("Test", ItemID.Gold, 100);
            // Read after the gold is added, so the check below sees only the upgrade's cost of
            // 100.
            int gold = ItemModel.GetItemNum(ItemID.Gold);

            DialogManager.ShowEquipDialog(necklaces[0]);
            _game.Frames(5);
            Assert.True(_game.Click("root/btnUpgrade"));
            Assert.Equal(2, necklaces[0].lv);
            Assert.Equal(gold - 100, ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(0, WeaponsModel.Instance.GetBlueNum(Equipment.SlotType.Necklace));

            Assert.True(_game.Click("root/btnEquip"));
            Assert.Same(necklaces[0], pack.GetSlotEquip(Equipment.SlotType.Necklace));

            // the Equip tab's fuse screen: the worn necklace first, then two more, then Fuse
            var picks = OpenFuseScreenNecklaces()
                .OrderByDescending(t => t.Find("isWeapon").gameObject.activeSelf).Take(3).ToList();
            // OrderByDescending on the active isWeapon flag puts the worn necklace first, because
            // true sorts above false; the taps follow that order.
            foreach (var item in picks) _game.Tap(item.Find("icon/uiEquipIcon/root/click").gameObject, item.position);
            _game.Frames(5);
            var materials = WeaponsModel.Instance.GetFuse().Take(3).ToList();
            // The worn piece is the first material, and it is the one that keeps its uid and slot
            // after the fuse.
            Assert.Equal(necklaces[0].uid, materials[0].uid);
            Assert.True(_game.Click("Center/btnFuse"));
            _game.Frames(60);
            // Text gives null when any object on the path is missing, so a missing dialog fails
            // this check instead of throwing.
            Assert.Equal("Gold Necklace", HotfixGameFixture.Text("TopRoot/uiFuseAniDialog", "Root/top/equipName"));
            Assert.True(_game.Click("Root/bottom/closeBtn"));
            Assert.True(_game.Click("uiFuseView/root/bot/btnClose"));
            var fused = pack.GetSlotEquip(Equipment.SlotType.Necklace);
            Assert.Equal(necklaces[0].uid, fused.uid);
            Assert.Equal(101052, fused.tid);
            Assert.Equal(Equipment.RareLevel.Two, fused.rare);
            Assert.Equal(2, fused.lv);

            // a Gold Necklace levels past 10 to its max, 20, by Upgrade All on its dialog
            ItemModel.Instance.Add("Test", 101052);
            var gold20 = pack.equips.Where(e => e.tid == 101052).OrderByDescending(e => e.uid).First();
            // Enough material and gold for 19 upgrades, from level 1 to 20, all of which Upgrade
            // All spends.
            ItemModel.Instance.Add("Test", 209008, 190);
            ItemModel.Instance.Add("Test", ItemID.Gold, 19000);
            DialogManager.ShowEquipDialog(gold20);
            _game.Frames(5);
            Assert.True(_game.Click("root/btnUpgradeAll"));
            Assert.Equal(20, gold20.lv);
            Assert.Equal(0, WeaponsModel.Instance.GetBlueNum(Equipment.SlotType.Necklace));
            Assert.Equal("Uncommon", HotfixGameFixture.Text("TopRoot/uiEquipDialog", "root/Top/leftTips/leftUpText"));
            Assert.True(_game.Click("root/Top/uiBtnClose"));
            // The other two materials are gone from the pack after the fuse.
            Assert.DoesNotContain(pack.equips, e => e.uid == materials[1].uid || e.uid == materials[2].uid);
        }

        [Fact]
        public void APieceTakenBackOffTheFuseScreenLeavesItsSlotEmpty()
        {
            var pack = LocalDataManager.EquipPackData;
            for (int i = 0; i < 3; i++) ItemModel.Instance.Add("Test", 101051);
            var necklaces = pack.equips.Where(e => e.tid == 101051).OrderByDescending(e => e.uid).Take(3).ToList();
            var picks = OpenFuseScreenNecklaces().Take(3).ToList();
            Assert.Equal(3, picks.Count);
            foreach (var item in picks) _game.Tap(item.Find("icon/uiEquipIcon/root/click").gameObject, item.position);
            _game.Frames(5);
            var slot = HotfixGameFixture.View("BottomRoot/uiMain/uiFuseView").Find("root/top/fuse/fuse3/fuse3_fuseIcon3");
            Assert.Equal(1, slot.childCount);

            // the third piece taken back: its middle slot empties
            _game.Tap(picks[2].Find("icon/uiEquipIcon/root/click").gameObject, picks[2].position);
            _game.Frames(5);
            // The fuse list still holds three entries, while the slot on screen loses its icon.
            Assert.Equal(3, WeaponsModel.Instance.GetFuse().Count);
            Assert.Equal(0, slot.childCount);
            Assert.True(_game.Click("uiFuseView/root/bot/btnClose"));
            // Nothing was fused, so the three test necklaces are removed here.
            foreach (var e in necklaces) pack.RemoveEquip(e);
        }

        [Fact]
        public void TheEquipTabShowsThePlayersPower()
        {
            Assert.True(_game.Click("menu/equip"));
            _game.Frames(5);
            Assert.Equal(AttributeModel.GetAttributionPower().ToString(),
                HotfixGameFixture.Text("BottomRoot/uiMain", "SafeArea/views/uiEquipView/top/Weapons/dashboard/power/power"));
        }

        [Fact]
        public void AFirstPieceBelowTheTopLevelIsRefundedByItsOwnConfig()
        {
            var pack = LocalDataManager.EquipPackData;
            // A snapshot of the pack, so cleanup removes only equips this test created, including
            // any that come from the refund.
            var kept = pack.equips.ToList();
            for (int i = 0; i < 3; i++) ItemModel.Instance.Add("Test", 101051);
            var necklaces = pack.equips.Where(e => e.tid == 101051).OrderByDescending(e => e.uid).Take(3).ToList();
            necklaces[0].lv = 2;
            necklaces[1].lv = 3;
            // AddFuse in this order makes the level 2 piece the first material.
            foreach (var e in necklaces) WeaponsModel.Instance.AddFuse(e);

            // The first piece ends at level 3, the level of the second piece, and the refund lists
            // only 101051 entries.
            var refund = WeaponsModel.Instance.DoFuse();
            Assert.Contains(refund, d => d.ConfigID == 101051);
            Assert.DoesNotContain(refund, d => d.ConfigID == 101052);
            Assert.Equal(3, necklaces[0].lv);
            foreach (var e in pack.equips.Except(kept).ToList()) pack.RemoveEquip(e);
        }

        /// <summary>The Equip tab's fuse screen, opened; its list cells that show a Silver Necklace.</summary>
        private System.Collections.Generic.IEnumerable<Transform> OpenFuseScreenNecklaces()
        {
            Assert.True(_game.Click("menu/equip"));
            _game.Frames(5);
            Assert.True(_game.Click("tab/btnFuse"));
            _game.Frames(5);
            // A lazy query: the cells are read when the caller enumerates it. A cell whose icon
            // has no sprite is skipped, because the null-conditional gives null and not
            // "necklace1".
            return HotfixGameFixture.View("BottomRoot/uiMain/uiFuseView").GetComponentsInChildren<Transform>()
                .Where(t => t.name == "uiListFuseItem" && t.Find("icon/uiEquipIcon/root/icon").GetComponent<Image>().sprite?.name == "necklace1");
        }
    }
}
