/*
 * Round-trips saved data through PlayerPrefs. A gold grant with the trailing true flag must
 * already be in the PlayerData JSON. Deserialize must read it back with its Type set, and a
 * corrupt BattleData string must still give a non-null object.
 */
using GameHotfix.Game;
using UnityEngine;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class SaveTests
    {
        /// <summary>
        /// The fixture parameter only places this class in the booted "game" collection; no
        /// reference is kept.
        /// </summary>
        public SaveTests(HotfixGameFixture game)
        {
        }

        [Fact]
        public void GrantedGoldIsSavedAndReadBack()
        {
            int before = ItemModel.GetItemNum(ItemID.Gold);
            ItemModel.Instance.Add("Test", ItemID.Gold, 75, true);
            try
            {
                Assert.Contains("\"Count\":" + (before + 75), PlayerPrefs.GetString("PlayerData"));
                var loaded = LocalDataManager.Deserialize<PlayerData>(LocalDataType.PlayerData);
                Assert.Equal(before + 75, loaded.items.Find(i => i.ConfigID == ItemID.Gold).Count);
                Assert.Equal(LocalDataType.PlayerData, loaded.Type);
            }
            finally
            {
                // Spends the same 75 with the same flag, so later tests see the gold they started
                // with.
                ItemModel.Instance.Cost(ItemID.Gold, 75, "Test", true);
            }
        }

        [Fact]
        public void BrokenSaveFallsBackToDefaults()
        {
            PlayerPrefs.SetString("BattleData", "{not json");
            var loaded = LocalDataManager.Deserialize<BattleData>(LocalDataType.BattleData);
            Assert.NotNull(loaded);
            Assert.Equal(LocalDataType.BattleData, loaded.Type);
        }
    }
}
