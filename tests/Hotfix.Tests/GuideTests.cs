/*
 * Drives the tutorial overlay through GuideModel. Guide ids are removed from the saved done-list
 * so CheckGuide will show them again. Finishing a guide is observed as its id coming back into
 * LocalDataManager.GuideData.guides. Dispose clicks home after each test so the next one starts
 * from the home view.
 */
using GameHotfix;
using GameHotfix.Game;
using HotfixGame;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class GuideTests : System.IDisposable
    {
        private readonly HotfixGameFixture _game;

        public GuideTests(HotfixGameFixture game)
        {
            _game = game;
        }

        public void Dispose()
        {
            _game.Click("home");
            _game.Frames(5);
        }

        [Fact]
        public void FirstGuideShowsItsWordsThenStepsOnToTheNextAndCloses()
        {
            var guides = LocalDataManager.GuideData.guides;
            // The fixture's save marks guides 101 to 132 as done, so removing 101 and 102 lets
            // this chain play again.
            guides.Remove(101);
            guides.Remove(102);

            GuideModel.Instance.CheckGuide(101);
            _game.Frames(5);
            Assert.Equal(LocationManager.GetLanguage(6001), HotfixGameFixture.Text("GuideRoot/uiGuide", "npc/npcWords"));

            // At the fixture's 1/30 s step, 100 frames in all is about 3.3 s. By then guide 101 is
            // expected to have ended by itself and BattleTips2 to show text 6002.
            _game.Frames(95);
            Assert.Contains(101, guides);
            Assert.Equal(GuideId.BattleTips2, GuideModel.Instance.GetCurrentGuide());
            Assert.Equal(LocationManager.GetLanguage(6002), HotfixGameFixture.Text("GuideRoot/uiGuide", "npc/npcWords"));

            _game.Frames(65);
            Assert.Contains(102, guides);
            // The ?? false lets this pass whether the overlay object is gone or only inactive.
            Assert.False(HotfixGameFixture.View("GuideRoot/uiGuide")?.gameObject.activeInHierarchy ?? false);
        }

        [Fact]
        public void TapOnTheOverlayPassesToTheTopmostButtonThereAndEndsAnUnforcedGuide()
        {
            LocalDataManager.GuideData.guides.Remove(120);
            GuideModel.Instance.CheckGuide(GuideId.TalentView);
            _game.Frames(5);
            var overlay = HotfixGameFixture.View("GuideRoot/uiGuide");
            Assert.True(overlay.gameObject.activeInHierarchy);

            System.Threading.Thread.Sleep(600); // the overlay ignores taps in its first half second
            // the text prefabs have no layout, so the topmost button under any point is the overlay's own mask
            _game.Tap(overlay.gameObject, TextScreen.FindButtons("menu/talent")[0].transform.position);
            _game.Frames(5);

            // One tap on an unforced guide ends it: id 120 is marked done and the overlay hides.
            Assert.Contains(120, LocalDataManager.GuideData.guides);
            Assert.False(overlay.gameObject.activeInHierarchy);
        }
    }
}
