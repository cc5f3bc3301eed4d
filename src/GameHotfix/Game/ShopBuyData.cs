/*
 * Saved shop state: daily purchase records, one-time gift and diamond purchases, ad cooldowns,
 * monthly gold-card and ad claim counters, and draw counts for each tier. The constructor creates
 * every list so that a fresh save has empty collections rather than null ones.
 */
using System;
using System.Collections.Generic;

namespace GameHotfix.Game
{
    /// <summary>
    /// 玩家信息
    /// </summary>
    [Serializable]
    public class ShopBuyData : SerializeData
    {
        public List<int> dailyBuyHeroes;
        public int dailyBuyHeroDays;
        public int dailyAdsTimes;

        /// <summary>
        /// 单次购买礼包信息
        /// </summary>
        public List<int> buyGifts;

        public List<string> buyDiamonds;
        /// <summary>
        /// 商店广告信息
        /// </summary>
        public List<AdsTime> shopAdsInfo;

        /// <summary>
        /// 领取月度金币卡天数
        /// </summary>
        public int goldClaimDays;
        /// <summary>
        /// 看广告天数
        /// </summary>
        public int adsLowDay;
        /// <summary>
        /// 领取广告时间
        /// </summary>
        public long adsHighTime;

        /// <summary>
        /// 初级抽奖抽奖次数
        /// </summary>
        public int lowDrawTimes;
        /// <summary>
        /// 中级抽奖次数
        /// </summary>
        public int highDrawTimes;
        /// <summary>
        /// 高级抽奖次数
        /// </summary>
        public int proDrawTimes;

        public ShopBuyData()
        {
            dailyBuyHeroes = new List<int>();
            buyGifts = new List<int>();
            buyDiamonds=new List<string>();
            shopAdsInfo = new List<AdsTime>();
        }
    }

    /// <summary>
    /// Pairs an ID with a long cd value; the empty constructor lets the JSON reader build
    /// instances.
    /// </summary>
    public class AdsTime
    {
        public int id;
        public long cd;

        public AdsTime()
        {
            
        }

        public AdsTime(int id, long cd)
        {
            this.id = id;
            this.cd = cd;
        }
    }
}
