/*
 * Exercises the shop: daily items, loot-box odds, draws and pity counter, a store-paid pack and
 * gold pack rewards. The constructor opens the shop tab before each test. Dispose claims leftover
 * reward dialogs, restores gold and diamonds and goes back home. Test changes to equipment,
 * blueprints and shop counters are not covered by the Purse and are undone by hand.
 */
using System.Linq;
using GameHotfix.Game;
using HotfixGame;
using UnityEngine.Purchasing;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class ShopTests : System.IDisposable
    {
        private readonly HotfixGameFixture _game;
        private readonly HotfixGameFixture.Purse _purse = new HotfixGameFixture.Purse();

        public ShopTests(HotfixGameFixture game)
        {
            _game = game;
            Assert.True(_game.Click("shop"));
            _game.Frames(10);
        }

        public void Dispose()
        {
            _game.ClaimRewards();
            _purse.Dispose();
            _game.Click("home");
            _game.Frames(5);
        }

        /// <summary>
        /// Counts pack entries with one template id, so a purchase shows up as one more whatever
        /// uid it gets.
        /// </summary>
        private static int Owned(int tid) => LocalDataManager.EquipPackData.equips.Count(e => e.tid == tid);

        [Fact]
        public void DailyHeroBoughtWithGoldOrDiamondsIsAddedAndPaid()
        {
            // Adds exactly the two prices, 1000 gold and 80 diamonds, so both purchases can be
            // paid and the asserted drops match.
            ItemModel.Instance.Add("Test", ItemID.Gold, 1000);
            ItemModel.Instance.Add("Test", 209003, 80);
            int gold = ItemModel.GetItemNum(ItemID.Gold), diamonds = ItemModel.GetItemNum(209003);
            int necklaces = Owned(101051), gloves = Owned(101351);

            Assert.True(_game.Click("ShopDailyItem/buyBtn"));
            Assert.Equal(gold - 1000, ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(necklaces + 1, Owned(101051));

            // The second daily item is an instantiated copy, hence the "(Clone)" in its path; it
            // is paid in diamonds.
            Assert.True(_game.Click("ShopDailyItem(Clone)/buyBtn"));
            Assert.Equal(diamonds - 80, ItemModel.GetItemNum(209003));
            Assert.Equal(gloves + 1, Owned(101351));
        }

        [Fact]
        public void LootBoxOddsThenADailyPieceBoughtFromItsDetailsAndDismantled()
        {
            Assert.True(_game.Click("ShopRaffleGold/btnInfo"));
            _game.Frames(10);
            var odds = HotfixGameFixture.View("TopRoot/uiRaffleInfoDialog").GetComponentsInChildren<UnityEngine.UI.Text>()
                .Where(t => t.name == "weight").Select(t => t.text);
            // Odds are read from the "weight" texts in row order.
            Assert.Equal(new[] { "Chance: 19%", "Chance: 81%" }, odds);
            Assert.True(_game.Click("bg/top/btnClose"));

            // dailyBuyHeroDays is cleared before this purchase and again afterwards.
            LocalDataManager.ShopBuyData.dailyBuyHeroDays = 0;
            ItemModel.Instance.Add("Test", ItemID.Gold, 1000);
            int gold = ItemModel.GetItemNum(ItemID.Gold), necklaces = Owned(101051);
            Assert.True(_game.Click("ShopDailyItem/icon/uiItemIcon/click"));
            _game.Frames(10);
            Assert.Equal("1000", HotfixGameFixture.Text("TopRoot/uiBuyEquipDialog", "root/btnBuyBtn/diamondCountText"));
            Assert.True(_game.Click("root/btnBuyBtn"));
            Assert.Equal(gold - 1000, ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(necklaces + 1, Owned(101051));
            Assert.True(HotfixGameFixture.View("TopRoot/uiBuyEquipDialog/root/purchasedText").gameObject.activeSelf);
            Assert.True(_game.Click("root/Top/uiBtnClose"));
            // Claims the purchase's reward dialogs before the equip dialog is opened.
            _game.ClaimRewards();
            LocalDataManager.ShopBuyData.dailyBuyHeroDays = 0;

            // the bought piece at level 2 dismantles into a new one, its level-up gold and blueprint
            var piece = LocalDataManager.EquipPackData.equips.Where(e => e.tid == 101051).OrderByDescending(e => e.uid).First();
            // Level 2 is set so the dismantle also returns level-up gold, expected here to be 100.
            piece.lv = 2;
            gold = ItemModel.GetItemNum(ItemID.Gold);
            int blues = WeaponsModel.Instance.GetBlueNum(Equipment.SlotType.Necklace);
            DialogManager.ShowEquipDialog(piece);
            _game.Frames(5);
            Assert.True(_game.Click("root/Top/btnDismantle"));
            _game.Frames(10);
            Assert.True(_game.Click("uiDismantleDialog/btnDismantle"));
            Assert.DoesNotContain(LocalDataManager.EquipPackData.equips, e => e.uid == piece.uid);
            // The count stays at one more, because the dismantled copy leaves and a fresh copy of
            // the same tid arrives.
            Assert.Equal(necklaces + 1, Owned(101051));
            Assert.Equal(gold + 100, ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(blues + 1, WeaponsModel.Instance.GetBlueNum(Equipment.SlotType.Necklace));
            // Spends the blueprint the dismantle gave, so the necklace blueprint count is back to
            // where it started.
            LocalDataManager.EquipPackData.CostBlue(Equipment.SlotType.Necklace, 1);
        }

        [Fact]
        public void LootBoxPityCounterIsSavedAndItsLastDrawIsRare()
        {
            // Saving 4 first means the value read back at 484 can match only if the draw saved the
            // counter itself.
            LocalDataManager.ShopBuyData.lowDrawTimes = 4;
            LocalDataManager.ShopBuyData.Save();
            // Adds the draw price from config 1001, so the click can pay for one draw.
            ItemModel.Instance.Add("Test", 209003, ConstantConfig.Get(1001).Value);
            Assert.True(_game.Click("ShopRaffleGold/buyBtn"));

            // 5 after a common draw, 0 after a rare one: either way what a restart reads back
            int drawn = LocalDataManager.ShopBuyData.lowDrawTimes;
            Assert.Contains(drawn, new[] { 0, 5 });
            Assert.Equal(drawn, LocalDataManager.Deserialize<ShopBuyData>(LocalDataType.ShopBuyData).lowDrawTimes);

            // This sets the counter one short of config 1005 without saving. The next low draw
            // must give the rare reward, and the saved value read after it must be 0, which only
            // the draw's own save can produce.
            LocalDataManager.ShopBuyData.lowDrawTimes = ConstantConfig.Get(1005).Value - 1;
            Assert.Equal("101052|1", ShopModel.GetRaffleRewards(ShopRaffleType.Low));
            Assert.Equal(0, LocalDataManager.Deserialize<ShopBuyData>(LocalDataType.ShopBuyData).lowDrawTimes);
        }

        [Fact]
        public void LootBoxDrawsByTheWeights()
        {
            var counts = ShopRaffleConfig.GetDefDic().Values.Where(r => r.Type == 1).ToDictionary(r => r.Rewards, r => 0);
            for (int i = 0; i < 2000; i++)
            {
                // Resetting the counter each time keeps the pity rule out, so only the weights
                // decide the draws.
                LocalDataManager.ShopBuyData.lowDrawTimes = 0;
                counts[ShopModel.GetRaffleRewards(ShopRaffleType.Low)]++;
            }

            foreach (var row in ShopRaffleConfig.GetDefDic().Values.Where(r => r.Type == 1))
                Assert.InRange(counts[row.Rewards] / 2000f, row.Weight / 100f - 0.05f, row.Weight / 100f + 0.05f);
        }

        [Fact]
        public void IapPackIsGrantedOnlyWhenTheStorePays()
        {
            int diamonds = ItemModel.GetItemNum(209003);
            // Without approval the store does not pay, so the click must grant nothing.
            Assert.True(_game.Click("ShopDiamondItem/buyBtn"));
            Assert.Equal(diamonds, ItemModel.GetItemNum(209003));

            // ApprovePurchases is static and is switched off in finally, so later clicks in other
            // tests are not paid.
            Store.ApprovePurchases = true;
            try
            {
                Assert.True(_game.Click("ShopDiamondItem/buyBtn"));
            }
            finally
            {
                Store.ApprovePurchases = false;
            }
            // the first pack of a kind is doubled
            Assert.Equal(diamonds + 200, ItemModel.GetItemNum(209003));
            // The product id is recorded in buyDiamonds after a paid purchase.
            Assert.Contains("com.hero.diamond100", LocalDataManager.ShopBuyData.buyDiamonds);
        }

        [Fact]
        public void GoldPackNotScaledByMapKeepsItsReward()
        {
            // Row 10 must keep its configured 10000 gold, and row 7 must not end up with a zero
            // amount.
            Assert.Equal("209001|10000", ShopGoodsConfig.Get(10).Rewards);
            Assert.NotEqual("209001|0", ShopGoodsConfig.Get(7).Rewards);
        }
    }
}
