using System.IO;
using HotfixGame;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hotfix.Tests
{
    /// <summary>
    /// Boots the hotfix game once, as the example does, from a returning player's save in English.
    /// </summary>
    public class HotfixGameFixture
    {
        public HotfixGameFixture()
        {
            var prefs = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (File.Exists(prefs)) File.Delete(prefs);
            PlayerPrefs.SetString("GuideData", "{\"guides\":[101,102,103,104,105,106,107,108,109,110,111,112,113,114,115,116,117,118,119,120,121,122,123,124,125,126,127,128,129,130,131,132]}");
            PlayerPrefs.SetString("PlayerData", "{\"items\":[{\"ConfigID\":209001,\"Count\":2500},{\"ConfigID\":209003,\"Count\":120}],\"level\":2,\"powerNum\":30,\"topMap\":1,\"curMap\":1}");
            PlayerPrefs.SetString("Language", "English");
            MainScene.Load();
            Frames(90);
        }

        public void Frames(int n) => PlayerLoop.Run(n, 1f / 30f);

        /// <summary>
        /// Clicks as the example does, on the game's own thread: without xunit's synchronization context, the game's
        /// awaits resume in the player loop rather than on the thread pool.
        /// </summary>
        public bool Click(string name)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            return TextScreen.Click(name);
        }

        public static Transform View(string layerAndName) => GameObject.Find("UIRoot/UICanvas/" + layerAndName)?.transform;

        /// <summary>A tap on <paramref name="on"/> at the screen point <paramref name="at"/>, on the game's own thread.</summary>
        public void Tap(GameObject on, Vector3 at)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            var data = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current) { position = at };
            UnityEngine.EventSystems.ExecuteEvents.Execute(on, data, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        }

        /// <summary>Claims the reward dialogs a test opened, as a player would, once their icons are shown.</summary>
        public void ClaimRewards()
        {
            for (int i = 0; i < 100 && GameHotfix.Framework.AlertDialogView.OpenCount > 0; i++)
            {
                Frames(15);
                Click("btnClaim");
            }
            Assert.Equal(0, GameHotfix.Framework.AlertDialogView.OpenCount);
        }

        /// <summary>Puts gold and diamonds back to what they were, for the tests that read the top bar.</summary>
        public sealed class Purse : System.IDisposable
        {
            private readonly int _gold = GameHotfix.Game.ItemModel.GetItemNum(209001);
            private readonly int _diamonds = GameHotfix.Game.ItemModel.GetItemNum(209003);

            public void Dispose()
            {
                Set(209001, _gold);
                Set(209003, _diamonds);
            }

            private static void Set(int id, int count)
            {
                int now = GameHotfix.Game.ItemModel.GetItemNum(id);
                if (now > count) GameHotfix.Game.ItemModel.Instance.Cost(id, now - count, "Test");
                else GameHotfix.Game.ItemModel.Instance.Add("Test", id, count - now);
            }
        }

        public static string Text(string layerAndName, string path) =>
            View(layerAndName)?.Find(path)?.GetComponent<UnityEngine.UI.Text>()?.text;
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<HotfixGameFixture>
    {
    }
}
