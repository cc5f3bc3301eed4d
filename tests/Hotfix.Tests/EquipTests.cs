using System.Linq;
using GameHotfix.Game;
using Xunit;

namespace Hotfix.Tests
{
    [Collection("game")]
    public class EquipTests : System.IDisposable
    {
        private readonly HotfixGameFixture _game;
        private readonly HotfixGameFixture.Purse _purse = new HotfixGameFixture.Purse();

        public EquipTests(HotfixGameFixture game)
        {
            _game = game;
        }

        public void Dispose()
        {
            _game.ClaimRewards();
            _purse.Dispose();
        }

        [Fact]
        public void NecklaceLevelsUpEquipsAndThreeOfARarityFuseIntoTheNext()
        {
            var pack = LocalDataManager.EquipPackData;
            for (int i = 0; i < 3; i++) ItemModel.Instance.Add("Test", 101051);
            var necklaces = pack.equips.Where(e => e.tid == 101051).OrderByDescending(e => e.uid).Take(3).ToList();
            Assert.Equal(3, necklaces.Count);
            ItemModel.Instance.Add("Test", 209008);
            ItemModel.Instance.Add("Test", ItemID.Gold, 100);
            int gold = ItemModel.GetItemNum(ItemID.Gold);

            DialogManager.ShowEquipDialog(necklaces[0]);
            _game.Frames(5);
            Assert.True(_game.Click("root/btnUpgrade"));
            Assert.Equal(2, necklaces[0].lv);
            Assert.Equal(gold - 100, ItemModel.GetItemNum(ItemID.Gold));
            Assert.Equal(0, WeaponsModel.Instance.GetBlueNum(Equipment.SlotType.Necklace));

            Assert.True(_game.Click("root/btnEquip"));
            Assert.Same(necklaces[0], pack.GetSlotEquip(Equipment.SlotType.Necklace));

            foreach (var e in necklaces) WeaponsModel.Instance.AddFuse(e);
            Assert.NotNull(WeaponsModel.Instance.DoFuse());
            var fused = pack.GetSlotEquip(Equipment.SlotType.Necklace);
            Assert.Equal(necklaces[0].uid, fused.uid);
            Assert.Equal(101052, fused.tid);
            Assert.Equal(Equipment.RareLevel.Two, fused.rare);
            Assert.Equal(2, fused.lv);
            Assert.DoesNotContain(pack.equips, e => e.uid == necklaces[1].uid || e.uid == necklaces[2].uid);
        }
    }
}
