using System.Collections.Generic;

namespace GameHotfix.Game
{
    /// <summary>
    /// 外显装备展示数据
    /// </summary>
    public class RaffleItemData
    {
        /// <summary>
        /// 装备品质
        /// </summary>
        public Equipment.RareLevel Rare;

        /// <summary>
        /// 命中概率
        /// </summary>
        public float HitRate;

        /// <summary>
        /// 抽取每个物品
        /// </summary>
        public List<ItemData> Rewards;

        /// <summary>
        /// rare is cast straight to Equipment.RareLevel without a range check. Rewards starts empty
        /// so callers can Add to it directly.
        /// </summary>
        public RaffleItemData(int rare)
        {
            Rare = (Equipment.RareLevel)rare;
            Rewards = new List<ItemData>();
        }
    }
}
