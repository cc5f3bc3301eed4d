/*
 * Tests idle rewards, sweeps and energy regeneration by rewriting the saved timestamps and
 * counters directly instead of waiting. Each test instance builds its own Purse when constructed.
 * Dispose first claims any reward dialogs and then restores gold and diamonds, so gold those
 * dialogs grant is reverted too.
 */
using GameHotfix.Game;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class IdleTests : System.IDisposable
    {
        private readonly HotfixGameFixture _game;
        private readonly HotfixGameFixture.Purse _purse = new HotfixGameFixture.Purse();

        public IdleTests(HotfixGameFixture game)
        {
            _game = game;
        }

        public void Dispose()
        {
            _game.ClaimRewards();
            _purse.Dispose();
        }

        [Fact]
        public void SweepPastTheDailyLimitTakesNoEnergy()
        {
            // Setting today as the sweep day and sweepNum to the config 1016 value puts this claim
            // past the daily limit. It must then leave energy and the counter unchanged.
            LocalDataManager.UserData.lastSweepDay = DateUtils.GetDays();
            LocalDataManager.UserData.sweepNum = ConstantConfig.Get(1016).Value;
            int energy = ItemModel.GetItemNum(209002);

            PlayerModel.Instance.ClaimIdleSweepRewards();

            Assert.Equal(energy, ItemModel.GetItemNum(209002));
            Assert.Equal(ConstantConfig.Get(1016).Value, LocalDataManager.UserData.sweepNum);
        }

        [Fact]
        public void IdleRewardsAccrueWithTimeAndAreClaimed()
        {
            // Thirty seconds of idle time gives nothing, while four hours (below) gives four hours
            // of gold, four of item 300001 and some chest draws.
            LocalDataManager.UserData.lastIdleClaimTime = DateUtils.GetSeconds() - 30;
            Assert.Empty(PlayerModel.GetIdleRewards());

            LocalDataManager.UserData.lastIdleClaimTime = DateUtils.GetSeconds() - 4 * 3600;
            int gold = ItemModel.GetItemNum(ItemID.Gold), scrolls = ItemModel.GetItemNum(300001);
            // A chest draw can land as an equipment piece or as an arms blueprint, so the sum of
            // both is counted and only required to grow.
            int chestDraws = LocalDataManager.EquipPackData.Count() + WeaponsModel.Instance.GetBlueNum(Equipment.SlotType.Arms);
            Assert.True(_game.Click("top/btnIdle"));
            _game.Frames(5);
            Assert.True(_game.Click("bg/btnClaim"));

            Assert.Equal(gold + 4 * PlayerModel.GetIdleGoldPerHour(), ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(scrolls + 4, ItemModel.GetItemNum(300001));
            Assert.True(LocalDataManager.EquipPackData.Count() + WeaponsModel.Instance.GetBlueNum(Equipment.SlotType.Arms) > chestDraws);
            // Claiming resets lastIdleClaimTime to now; the 5 s margin covers the frames and
            // clicks in between.
            Assert.InRange(DateUtils.GetSeconds() - LocalDataManager.UserData.lastIdleClaimTime, 0, 5);
            Assert.Empty(PlayerModel.GetIdleRewards());
        }

        [Fact]
        public void EnergyRegeneratesOnePointAnIntervalUpToTheCap()
        {
            int interval = ConstantConfig.Get(1025).Value * 60;
            LocalDataManager.PlayerData.powerNum = 10;
            // The interval is config 1025 in minutes, times 60. Going back two intervals and 30 s
            // adds 2 points (10 to 12), and powerTime advances by exactly two intervals. That
            // leaves the 30 s remainder, which the check below allows up to 35 s.
            LocalDataManager.PlayerData.powerTime = DateUtils.GetSeconds() - 2 * interval - 30;
            try
            {
                _game.Frames(40);
                Assert.Equal("12", HotfixGameFixture.Text("TopRoot/uiTopView", "top/power/powerNumText"));
                Assert.InRange(DateUtils.GetSeconds() - LocalDataManager.PlayerData.powerTime, 30, 35);

                // With powerTime 100 intervals back, GetPowerNum is expected to return RecMaxPower
                // instead of the full regenerated amount.
                LocalDataManager.PlayerData.powerTime = DateUtils.GetSeconds() - 100 * interval;
                Assert.Equal(PlayerModel.RecMaxPower, PlayerModel.GetPowerNum());
            }
            finally
            {
                // Puts energy back to 30, the value the fixture's save starts with, and saves it.
                LocalDataManager.PlayerData.powerNum = 30;
                LocalDataManager.PlayerData.Save();
            }
        }
    }
}
