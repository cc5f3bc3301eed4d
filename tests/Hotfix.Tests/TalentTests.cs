/*
 * Upgrades the current talent through the talent screen and checks its gold cost and attribute
 * gain. The Purse restores gold afterwards and Dispose returns home. The talent level gained is
 * not reset.
 */
using GameHotfix.Game;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class TalentTests : System.IDisposable
    {
        private readonly HotfixGameFixture _game;
        private readonly HotfixGameFixture.Purse _purse = new HotfixGameFixture.Purse();

        public TalentTests(HotfixGameFixture game)
        {
            _game = game;
        }

        public void Dispose()
        {
            _purse.Dispose();
            _game.Click("home");
            _game.Frames(5);
        }

        [Fact]
        public void TalentUpgradesForGoldAndAddsItsAttribute()
        {
            // The config row is read before the click, because the upgrade moves CurTalentId on to
            // NextId.
            var talent = TalentConfig.Get(LocalDataManager.TalentData.CurTalentId);
            int gold = ItemModel.GetItemNum(ItemID.Gold);
            // Attribute 13 is read before the upgrade; it is expected to be 5 higher afterwards.
            float attack = TalentModel.GetAttribute(13);
            Assert.True(_game.Click("talent"));
            _game.Frames(10);

            Assert.True(_game.Click("ListTalentItem1/content/root/btnTalent"));
            _game.Frames(5);
            Assert.True(_game.Click("TalentUpgrade/root/btnUpgrade"));

            Assert.Equal(gold - talent.CoinCost, ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(talent.NextId, LocalDataManager.TalentData.CurTalentId);
            // A level of 1 after one upgrade means the test expects this talent to start at level
            // 0.
            Assert.Equal(1, LocalDataManager.TalentData.Level(talent.TalentId));
            Assert.Equal(attack + 5, TalentModel.GetAttribute(13));
        }
    }
}
