/*
 * Learns and equips an active skill through the skill screen: gold and the talent-skill item are
 * added, the soil slot is opened, the second-to-last of the four listed skills is learned, and the
 * test checks that 80060 is unlocked, both costs are paid and the skill lands in the second slot.
 * Dispose closes the dialog, disposes the per-test purse and returns home.
 */
using GameHotfix.Game;
using HotfixGame;
using Xunit;

namespace Hotfix.Tests
{
    /// <summary>
    /// The shared game fixture drives one UI, so the tests in this collection run one after
    /// another.
    /// </summary>
    [Collection("game")]
    public class ActiveSkillTests : System.IDisposable
    {
        private readonly HotfixGameFixture _game;
        /// <summary>
        /// Built for each test instance and disposed in Dispose.
        /// </summary>
        private readonly HotfixGameFixture.Purse _purse = new HotfixGameFixture.Purse();

        public ActiveSkillTests(HotfixGameFixture game)
        {
            _game = game;
        }

        public void Dispose()
        {
            _game.Click("uiBtnClose");
            _purse.Dispose();
            _game.Click("home");
            _game.Frames(5);
        }

        [Fact]
        public void SkillIsLearnedForMeteoriteAndGoldAndEquippedInTheChosenSlot()
        {
            // Adds exactly the two learning costs (500 and 10) before the baseline is read, so
            // learning is affordable.
            ItemModel.Instance.Add("Test", ItemID.Gold, 500);
            ItemModel.Instance.Add("Test", ItemID.TalentSkill, 10);
            int gold = ItemModel.GetItemNum(ItemID.Gold), meteorite = ItemModel.GetItemNum(ItemID.TalentSkill);
            Assert.True(_game.Click("activeSkill"));
            _game.Frames(10);
            Assert.True(_game.Click("curActiveSkills/soil"));
            var items = TextScreen.FindButtons("Items/uiActiveSkillItem/btn");
            Assert.Equal(4, items.Count);
            items[items.Count - 2].onClick.Invoke(); // one a type, in the table's order: fire, soil, water, wood
            _game.Frames(10);

            Assert.True(_game.Click("btnLearn"));
            Assert.True(ActiveSkillModel.Instance.IsUnLock(80060));
            Assert.Equal(gold - 500, ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(meteorite - 10, ItemModel.GetItemNum(ItemID.TalentSkill));

            Assert.True(_game.Click("btnEquip"));
            // 80010 was already in the first slot; the learned skill fills the second and the last
            // two stay empty (0).
            Assert.Equal(new[] { 80010, 80060, 0, 0 }, LocalDataManager.ActiveSkillData.curAciveSkills);
        }
    }
}
