using GameHotfix;
using GameHotfix.Game;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class GuideTests
    {
        private readonly HotfixGameFixture _game;

        public GuideTests(HotfixGameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void FirstGuideShowsItsWordsThenStepsOnToTheNextAndCloses()
        {
            var guides = LocalDataManager.GuideData.guides;
            guides.Remove(101);
            guides.Remove(102);

            GuideModel.Instance.CheckGuide(101);
            _game.Frames(5);
            Assert.Equal(LocationManager.GetLanguage(6001), HotfixGameFixture.Text("GuideRoot/uiGuide", "npc/npcWords"));

            _game.Frames(95);
            Assert.Contains(101, guides);
            Assert.Equal(GuideId.BattleTips2, GuideModel.Instance.GetCurrentGuide());
            Assert.Equal(LocationManager.GetLanguage(6002), HotfixGameFixture.Text("GuideRoot/uiGuide", "npc/npcWords"));

            _game.Frames(65);
            Assert.Contains(102, guides);
            Assert.False(HotfixGameFixture.View("GuideRoot/uiGuide")?.gameObject.activeInHierarchy ?? false);
        }
    }
}
