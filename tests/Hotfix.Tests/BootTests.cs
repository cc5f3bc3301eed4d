/*
 * Checks the screen the shared fixture boots into, and two changes made from it. All tests in the
 * "game" collection share one booted HotfixGameFixture, so each test sees what earlier tests left
 * on screen and in the save. That is why the language test switches back to English in its finally
 * block.
 */
using GameHotfix;
using GameHotfix.Game;
using HotfixGame;
using UnityEngine;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class BootTests
    {
        private readonly HotfixGameFixture _game;

        public BootTests(HotfixGameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void BootsToHomeWithChapterCurrenciesAndButtons()
        {
            Assert.True(HotfixGameFixture.View("BottomRoot/uiMain").gameObject.activeInHierarchy);
            Assert.Equal("Chapter 1: Forest Edge", HotfixGameFixture.Text("BottomRoot/uiMain", "SafeArea/views/uiHomeView/content/top/mapTitle"));
            // The expected "2500" and "120" are the counts the fixture writes into the PlayerData
            // save for items 209001 and 209003. They hold only while no earlier test has left the
            // purse changed.
            Assert.Equal("2500", HotfixGameFixture.Text("TopRoot/uiTopView", "top/gold/goldNumText"));
            Assert.Equal("120", HotfixGameFixture.Text("TopRoot/uiTopView", "top/diamond/diamondNumText"));
            Assert.NotEmpty(TextScreen.FindButtons("btnBattle"));
        }

        [Fact]
        public void LevelBoxOpensOverHomeWithoutClosingIt()
        {
            // The level box is expected once 30 more frames run after the fixture's 90 boot
            // frames. The home view is still active, so the box opens on MiddleRoot over home
            // instead of replacing it.
            _game.Frames(30);
            Assert.True(HotfixGameFixture.View("MiddleRoot/uiLevelBox").gameObject.activeInHierarchy);
            Assert.True(HotfixGameFixture.View("BottomRoot/uiMain").gameObject.activeInHierarchy);
        }

        [Fact]
        public void SettingsSwitchTheLanguageForTheNextRefreshAndStart()
        {
            Assert.True(TextScreen.Click("btnSetting"));
            _game.Frames(10);
            Assert.True(TextScreen.Click("selectBtn"));
            _game.Frames(10);
            Assert.True(TextScreen.Click("LanguageItem0"));
            _game.Frames(10);
            Assert.True(TextScreen.Click("CloseBtn"));
            // Clicking home after closing settings refreshes the home view, and that refreshed
            // title is the text the Chinese assertion reads.
            Assert.True(TextScreen.Click("home"));
            _game.Frames(10);
            try
            {
                Assert.Equal(SystemLanguage.Chinese, LocationManager.CurLanguage);
                Assert.Equal("第一章 林边", HotfixGameFixture.Text("BottomRoot/uiMain", "SafeArea/views/uiHomeView/content/top/mapTitle"));
                Assert.Equal("Chinese", PlayerPrefs.GetString("Language"));
            }
            finally
            {
                // This runs in finally so that later tests, which compare English strings, still
                // start in English if an assertion above fails.
                LocationManager.SwitchLanguage(SystemLanguage.English);
                TextScreen.Click("home");
                _game.Frames(5);
            }
        }
    }
}
