/*
 * Builds a binary Item table by hand and checks that ItemConfig.Deserialize reads it. The table is
 * a 4-byte row count and then, per row, seven 4-byte ints and a length-prefixed UTF-8 string.
 * Deserialize fills the static table that ItemConfig.Get reads, so finally reloads the game's own
 * file.
 */
using System.Collections.Generic;
using System.IO;
using GameHotfix;
using System.Text;
using GameHotfix.Game;
using Xunit;

namespace Hotfix.Tests
{
    public class TableTests
    {
        /// <summary>
        /// Writes the four bytes most significant first; for example, 2000 becomes 00 00 07 D0.
        /// </summary>
        private static void Int(List<byte> b, int v) => b.AddRange(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });

        /// <summary>
        /// The 2-byte prefix counts UTF-8 bytes, not characters, so the two-character icon here
        /// gets length 6.
        /// </summary>
        private static void Str(List<byte> b, string s)
        {
            var data = Encoding.UTF8.GetBytes(s);
            b.Add((byte)(data.Length >> 8));
            b.Add((byte)data.Length);
            b.AddRange(data);
        }

        [Fact]
        public void ItemTableRowsAreReadThroughByteUtil()
        {
            var b = new List<byte>();
            Int(b, 2);
            foreach (var (id, icon) in new[] { (209001, "金币"), (300003, "box") })
            {
                // The assertions read this order: the id first, the 1 back as Type, 101001 as
                // EquipId and the string as Icon. The values 2000, 2100, 7 and 3 are not checked.
                Int(b, id);
                Int(b, 2000);
                Int(b, 2100);
                Int(b, 1);
                Int(b, 7);
                Int(b, 3);
                Int(b, 101001);
                Str(b, icon);
            }
            var config = new ItemConfig();
            try
            {
                config.Deserialize(b.ToArray());

                var gold = ItemConfig.Get(209001);
                Assert.Equal("金币", gold.Icon);
                Assert.Equal(1, gold.Type);
                Assert.Equal(101001, gold.EquipId);
                Assert.Equal("box", ItemConfig.Get(300003).Icon);
                // Only the two written rows remain, so deserializing replaced what was loaded
                // before.
                Assert.Equal(2, ItemConfig.GetDefDic().Count);
            }
            finally
            {
                // The game's own table again, for the other tests.
                config.Deserialize(File.ReadAllBytes(Path.Combine(ResourceManager.Root, "Config/Item.bytes")));
            }
        }
    }
}
