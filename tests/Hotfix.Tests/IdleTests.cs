using GameHotfix.Game;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class IdleTests
    {
        public IdleTests(HotfixGameFixture game)
        {
        }

        [Fact]
        public void SweepPastTheDailyLimitTakesNoEnergy()
        {
            LocalDataManager.UserData.lastSweepDay = DateUtils.GetDays();
            LocalDataManager.UserData.sweepNum = ConstantConfig.Get(1016).Value;
            int energy = ItemModel.GetItemNum(209002);

            PlayerModel.Instance.ClaimIdleSweepRewards();

            Assert.Equal(energy, ItemModel.GetItemNum(209002));
            Assert.Equal(ConstantConfig.Get(1016).Value, LocalDataManager.UserData.sweepNum);
        }
    }
}
