/*
 * Serializable stack of an item config ID and a count; GetConfig looks up the item definition by
 * ID on each call.
 */
using System;

namespace GameHotfix.Game
{
    [Serializable]
    public class ItemData
    {
        public int ConfigID;
        public int Count;

        public ItemData()
        {

        }

        public ItemData(int configID,int count = 1)
        {
            ConfigID = configID;
            Count = count;
        }

        public ItemDef GetConfig()
        {
            return ItemConfig.Get(ConfigID);
        }
    }
}
