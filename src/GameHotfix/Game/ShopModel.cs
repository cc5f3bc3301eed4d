/*
 * Sells shop goods defined in ShopGoodsConfig and ShopConfig and keeps the player's shop progress
 * in LocalDataManager.ShopBuyData, saving after each change. Goods are grouped by placement: daily
 * heroes paid with gold, diamonds or a capped number of ad views; ad heroes on per-item cooldowns;
 * one-time gifts; diamond packs doubled on first purchase; and weighted raffles with a pity
 * counter. Real-money buys go through IAPManager: Init registers every ShopDef, BuyShop stores the
 * success, failure and reward callbacks in fields, and BuyProcessAction grants rewards and fires
 * those callbacks once the platform reports the product. Gift, daily-hero and ad-hero grants
 * dispatch "shopGoodsChange" so views can refresh.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using GameInit.Game;
using UnityEngine;
using UnityEngine.Purchasing;
using Logger = GameInit.Framework.Logger;

namespace GameHotfix.Game
{
    public class ShopModel : DataModelBase<ShopModel>
    {
        /// <summary>
        /// Product IDs of every Diamond-placement good. The list is built lazily on the first
        /// CheckDiamondDouble call, is shared by all instances and is never rebuilt afterwards.
        /// </summary>
        private static List<string> _doubleDiamonds;
        /// <summary>
        /// Callbacks of the purchase in progress. Each BuyShop call overwrites them, and
        /// BuyProcessAction nulls each one after invoking it, so each fires at most once per
        /// BuyShop.
        /// </summary>
        private Action _buyFailedCb;
        private Action<Product> _buySuccessCb;
        private Action<string> _showRewardCb;

        /// <summary>
        /// 获取商店商品列表
        /// </summary>
        /// <param name="placement">商店类型</param>
        /// <returns></returns>
        public static List<ShopGoodsDef> GetShopGoods(ShopPlacement placement)
        {
            // Keeps goods whose Placement equals the enum value, in the config dictionary's
            // enumeration order. Returns an empty list when none match.
            List<ShopGoodsDef> list = new List<ShopGoodsDef>();
            foreach (var kv in ShopGoodsConfig.GetDefDic())
            {
                if (kv.Value.Placement == (int)placement)
                {
                    list.Add(kv.Value);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取每日英雄出售
        /// </summary>
        /// <returns></returns>
        public static List<ShopGoodsDef> GetShopDaily()
        {
            // 每日英雄
            List<ShopGoodsDef> allGoods = GetShopGoods(ShopPlacement.DailyHeroes);
            List<ShopGoodsDef> goods = new List<ShopGoodsDef>();
            // 获取今日卖哪些
            int weekDay = (int)DateUtils.GetWeekDay();

            foreach (var good in allGoods)
            {
                if (good.WeekDay == weekDay)
                {
                    goods.Add(good);
                }
            }

            return goods;
        }

        /// <summary>
        /// 获取广告出售英雄
        /// </summary>
        /// <returns></returns>
        public static List<ShopGoodsDef> GetShopAds()
        {
            return GetShopGoods(ShopPlacement.ADS);
        }

        /// <summary>
        /// 获取广告物品冷却时间
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetShopAdsTime(int id)
        {
            // Returns the remaining cooldown seconds of the first record with this id. The value
            // goes negative once the cooldown has passed, and 0 means there is no record;
            // GetAdsHero treats only a positive value as still cooling down.
            foreach (var adsTime in LocalDataManager.ShopBuyData.shopAdsInfo)
            {
                if (adsTime.id == id)
                {
                    return (int)(adsTime.cd - DateUtils.GetSeconds());
                }
            }

            return 0;
        }

        /// <summary>
        /// 获取礼包商品
        /// </summary>
        /// <returns></returns>
        public static ShopGoodsDef GetShopGift()
        {
            // Goods are checked in config order and the first one not in buyGifts is returned, so
            // gifts are offered one after another. Returns null once all have been bought.
            List<ShopGoodsDef> goods = GetShopGoods(ShopPlacement.Gift);
            foreach (var good in goods)
            {
                // 检查已购买
                bool buy = LocalDataManager.ShopBuyData.buyGifts.Contains(good.ID);
                if (!buy)
                {
                    return good;
                }
            }

            return null;
        }

        /// <summary>
        /// 购买礼包
        /// </summary>
        /// <param name="gift"></param>
        public void BuyShopGift(ShopGoodsDef gift)
        {
            // The gift is recorded only inside the success callback, so a failed purchase leaves
            // it on offer. On non-mobile builds BuyShop invokes this callback immediately.
            Instance.BuyShop(gift.ShopId, () =>
            {
                LocalDataManager.ShopBuyData.buyGifts.Add(gift.ID);
                LocalDataManager.ShopBuyData.Save();
                DispatchEvent("shopGoodsChange", null);
            });
        }

        /// <summary>
        /// 检测是否弹出红点
        /// </summary>
        /// <returns></returns>
        public bool IsExistAds()
        {
            // The red dot shows if any of these holds: a daily hero can be taken with an ad,
            // either raffle ad is off cooldown, or a free gold good has not been claimed today,
            // meaning goldClaimDays is behind the current day count.
            List<ShopGoodsDef> shopGoods = GetShopDaily();
            for (int i = 0; i < shopGoods.Count; i++)
            {
                if (IsDailyGoodsAds(shopGoods[i])) return true;
            }


            // GetRaffleAdsTime returns 0 when the ad draw is ready, so a time at or below 0 means
            // available.
            int time = Instance.GetRaffleAdsTime(ShopRaffleType.Low);
            if (time <= 0) return true;
            time = Instance.GetRaffleAdsTime(ShopRaffleType.High);
            if (time <= 0) return true;

            // 黄金领取
            List<ShopGoodsDef> goods = GetShopGoods(ShopPlacement.Gold);
            for (int i = 0; i < goods.Count; i++)
            {
                if (goods[i].FreeType == (int)ShopFreeType.Free &&
                    LocalDataManager.ShopBuyData.goldClaimDays < DateUtils.GetDays()) return true;
            }

            return false;
        }

        /// <summary>
        /// 是否有广告可看
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public bool IsDailyGoodsAds(ShopGoodsDef cfg)
        {
            // Only Video goods qualify. They stay available while today's ad count is under the
            // configured cap, or whenever dailyBuyHeroDays is behind today. In that second case
            // dailyAdsTimes still holds the previous day's count, and BuyDailyHero resets it
            // before counting the new view.
            return cfg.FreeType == (int)ShopFreeType.Video &&
                   (LocalDataManager.ShopBuyData.dailyAdsTimes <
                    ConstantConfig.Get(1004).Value ||
                    LocalDataManager.ShopBuyData.dailyBuyHeroDays < DateUtils.GetDays());
        }

        /// <summary>
        /// 判断每日英雄是否购买
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        public bool IsDailyGoodsOk(ShopGoodsDef cfg)
        {
            if (IsDailyGoodsAds(cfg))
            {
                return true;
            }
            else
            {
                // When ads are not available, a good is offered on the same day only if it has not
                // been bought yet. After a day change every good is offered again, because
                // BuyDailyHero clears the bought list on its next call.
                bool isReset = LocalDataManager.ShopBuyData.dailyBuyHeroDays < DateUtils.GetDays();
                if (!isReset)
                {
                    return !LocalDataManager.ShopBuyData.dailyBuyHeroes.Contains(cfg.ID);
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 购买每日英雄
        /// </summary>
        /// <param name="cfg"></param>
        public void BuyDailyHero(ShopGoodsDef cfg)
        {
            // The ad check runs before any state changes, so whether this purchase is charged or
            // counted as an ad view depends on the counters as they were.
            bool isAds = IsDailyGoodsAds(cfg);
            if (!isAds)
            {
                // A non-zero Diamond price takes priority; otherwise the good is paid in gold. If
                // the player cannot afford it, a tip is shown and nothing is changed.
                if (cfg.Diamond != 0)
                {
                    //消耗钻石
                    if (!ItemModel.CheckItemEnough(209003, cfg.Diamond))
                    {
                        UITipView.AddTips(1017);
                        return;
                    }

                    ItemModel.Instance.Cost(209003, cfg.Diamond, "ShopDaily", true);
                }
                else
                {
                    //消耗黄金
                    if (!ItemModel.CheckItemEnough(209001, cfg.Gold))
                    {
                        UITipView.AddTips(1016);
                        return;
                    }

                    ItemModel.Instance.Cost(209001, cfg.Gold, "ShopDaily", true);
                }
            }

            var days = DateUtils.GetDays();

            // The first purchase of a new day clears the previous day's bought list and ad count
            // before this purchase is recorded. The first ad view of a day therefore leaves
            // dailyAdsTimes at 1.
            if (LocalDataManager.ShopBuyData.dailyBuyHeroDays < days)
            {
                LocalDataManager.ShopBuyData.dailyBuyHeroDays = days;
                LocalDataManager.ShopBuyData.dailyBuyHeroes.Clear();
                LocalDataManager.ShopBuyData.dailyAdsTimes = 0;
            }

            if (isAds)
            {
                LocalDataManager.ShopBuyData.dailyAdsTimes++;
            }

            // The good is recorded even for ad purchases; IsDailyGoodsOk checks this list once ad
            // views are no longer available.
            LocalDataManager.ShopBuyData.dailyBuyHeroes.Add(cfg.ID);
            LocalDataManager.ShopBuyData.Save();

            ItemModel.Instance.Add("ShopDaily", cfg.Rewards, true);
            DialogManager.ShowRewardsDialog(cfg.Rewards, "");

            DispatchEvent("shopGoodsChange", null);
        }

        /// <summary>
        /// 广告英雄购买
        /// </summary>
        /// <param name="cfg"></param>
        public void GetAdsHero(ShopGoodsDef cfg)
        {
            // While the good is still on cooldown, nothing is granted and no state changes.
            if (GetShopAdsTime(cfg.ID) > 0)
            {
                return;
            }

            // The scan keeps the last matching index, and only that entry is removed before the
            // fresh cooldown is added, so repeated claims do not grow the list for the same good.
            int removeIndex = -1;
            for (int i = 0; i < LocalDataManager.ShopBuyData.shopAdsInfo.Count; i++)
            {
                if (LocalDataManager.ShopBuyData.shopAdsInfo[i].id == cfg.ID)
                {
                    removeIndex = i;
                }
            }

            if (removeIndex != -1)
            {
                LocalDataManager.ShopBuyData.shopAdsInfo.RemoveAt(removeIndex);
            }

            // CD is multiplied by 60 and added to the current seconds. A CD of 30 therefore sets a
            // cooldown ending 1800 seconds from now.
            AdsTime adsTime = new AdsTime(cfg.ID, DateUtils.GetSeconds() + cfg.CD * 60);
            LocalDataManager.ShopBuyData.shopAdsInfo.Add(adsTime);
            LocalDataManager.ShopBuyData.Save();

            ItemModel.Instance.Add("ShopAdsDaily", cfg.Rewards, true);
            DialogManager.ShowRewardsDialog(cfg.Rewards, "");

            DispatchEvent("shopGoodsChange", null);
        }

        /// <summary>
        /// 检测钻石商店物品是否双倍
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static bool CheckDiamondDouble(int shopId)
        {
            ShopDef cfg = ShopConfig.Get(shopId);
            // Resolves the shop entry to its store product ID, because the double check itself is
            // keyed by product ID.
            return CheckDiamondDouble(cfg.ProductID);
        }

        /// <summary>
        /// 检测钻石商店物品是否双倍
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public static bool CheckDiamondDouble(string productId)
        {
            // The cache collects the product ID of every Diamond-placement good that has a
            // ShopConfig entry. Goods without an entry are skipped.
            if (_doubleDiamonds == null)
            {
                _doubleDiamonds = new List<string>();
                List<ShopGoodsDef> goods = GetShopGoods(ShopPlacement.Diamond);
                foreach (var good in goods)
                {
                    var shopCfg = ShopConfig.Get(good.ShopId);
                    if (shopCfg != null)
                    {
                        _doubleDiamonds.Add(shopCfg.ProductID);
                    }
                }
            }

            // Double applies only to a diamond product not yet in buyDiamonds. The first purchase
            // of a pack is doubled; once AddBuyDiamond records it, later purchases are normal.
            return _doubleDiamonds.Contains(productId) && !LocalDataManager.ShopBuyData.buyDiamonds.Contains(productId);
        }

        /// <summary>
        /// 添加双倍钻石购买记录
        /// </summary>
        /// <param name="shopId"></param>
        public static void AddBuyDiamond(int shopId)
        {
            ShopDef cfg = ShopConfig.Get(shopId);
            // An already recorded ID is ignored, so the list holds each product once and no save
            // happens.
            if (LocalDataManager.ShopBuyData.buyDiamonds.Contains(cfg.ProductID)) return;
            LocalDataManager.ShopBuyData.buyDiamonds.Add(cfg.ProductID);
            LocalDataManager.ShopBuyData.Save();
        }

        /// <summary>
        /// 商品价格转换显示
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public static string GetPriceStr(float price)
        {
            // Always prefixes a dollar sign and formats the float with its default ToString, which
            // follows the current culture.
            return "$ " + price.ToString();
        }

        /// <summary>
        /// 初始化IAP
        /// </summary>
        public void Init()
        {
            // Every ShopDef becomes a ShopGood carrying its product ID, type and config key.
            // BuyProcessAction resolves its configId with ShopConfig.Get, the same key that is
            // stored here as ConfigId.
            List<ShopGood> shopList = new List<ShopGood>();
            Dictionary<int, ShopDef> dicShopTable =
                ShopConfig.GetDefDic();
            foreach (var dic in dicShopTable)
                shopList.Add(new ShopGood()
                {
                    ProductID = dic.Value.ProductID,
                    ShopType = dic.Value.ShopType,
                    ConfigId = dic.Key
                });

            GameInit.Framework.Singleton<IAPManager>.Instance.Init(shopList);
        }

        /// <summary>
        /// 购买道具
        /// </summary>
        /// <param name="shopId">IAP的ProductID,这里用配置表的key,用于在IAP商品中的匹配</param>
        /// <param name="onSuccess">成功时候的回调</param>
        /// <param name="onFailed">失败时候的回调</param>
        public void BuyShop(int shopId, Action onSuccess, Action<string> onFailed = null, bool isDouble = false)
        {
            // An unknown shopId returns silently without calling either callback. This overload
            // passes no reward callback, so any earlier one is cleared and GetRewards falls back
            // to the rewards dialog.
            ShopDef config = ShopConfig.Get(shopId);
            if (config != null)
                BuyShop(config, onSuccess, onFailed);
        }

        private void BuyShop(ShopDef config, Action onSuccess = null, Action<string> onFailed = null,
            Action<string> onReward = null)
        {
            // Assigning here, even null, drops callbacks left from an earlier purchase that never
            // completed.
            _showRewardCb = onReward;
            //购买成功回调
            _buySuccessCb = delegate(Product product)
            {
                if (onSuccess != null)
                    onSuccess();
            };
            _buyFailedCb = delegate()
            {
                if (onFailed != null)
                    onFailed("Purchase Failed");
            };
            // Off mobile platforms there is no store: rewards are granted, doubled if eligible,
            // onSuccess runs at once and the failure callback is never used. On mobile, a click
            // event is tracked and Purchase is started with BuyProcessAction as the handler and
            // _buyFailedCb for failure. A buy event is tracked only when Purchase returns false.
            if (!BattleConst.IsMobilePlatform)
            {
                GetRewards(config.Rewards, config.ProductID);
                if (onSuccess != null)
                    onSuccess();
            }
            else
            {
                //点击
                AnalyticsModel.Instance.TrackShopCommodityClick(config.ProductID,
                    CheckDiamondDouble(config.ID) ? "Doubled" : "Normal");
                //购买
                if (!GameInit.Framework.Singleton<IAPManager>.Instance.Purchase(config.ProductID, BuyProcessAction, _buyFailedCb))
                    AnalyticsModel.Instance.TrackShopCommodityBuy(config.ProductID,
                        CheckDiamondDouble(config.ProductID) ? "Doubled" : "Normal");
            }
        }


        // 用收到的货币组合更新实际的货币
        private bool BuyProcessAction(Product product, int configId)
        {
            // Receives the purchased product and its config key. A config with rewards is granted,
            // tracked and reported to the success callback, and the method returns true. An empty
            // reward string counts as a failure and returns false.
            ShopDef cfg = ShopConfig.Get(configId);
            if (!string.IsNullOrEmpty(cfg.Rewards))
            {
                GetRewards(cfg.Rewards, product.definition.id);
                TrackPurchase(product, cfg);
                if (_buySuccessCb != null)
                {
                    _buySuccessCb(product);
                    // Nulling the callback after the call keeps a later report from firing it
                    // again for the same BuyShop.
                    _buySuccessCb = null;
                }

                ConvertToPurchaseData(product.receipt);

                return true;
            }
            else
            {
                if (_buyFailedCb != null)
                {
                    _buyFailedCb();
                    _buyFailedCb = null;
                }

                return false;
            }
        }

        /// <summary>
        /// Rewards are granted under the "Stores" source. A pending reward callback receives the
        /// final reward string once and is then cleared; otherwise the standard rewards dialog is
        /// shown.
        /// </summary>
        private void GetRewards(string rewards, string productId)
        {
            if (CheckDiamondDouble(productId))
            {
                List<ItemData> vs = ItemModel.GetRewards(rewards);
                foreach (var item in vs)
                {
                    // Doubling edits the parsed items and re-serializes them, so an entry with
                    // count 100 is both granted and shown as 200.
                    item.Count = item.Count * 2;
                }

                rewards = ItemModel.GetRewards(vs);
            }

            ItemModel.Instance.Add("Stores", rewards, true);

            if (_showRewardCb == null)
            {
                DialogManager.ShowRewardsDialog(rewards, "");
            }
            else
            {
                _showRewardCb(rewards);
                _showRewardCb = null;
            }
        }

        /// <summary>
        /// IAP收据信息转缓存数据
        /// </summary>
        /// <param name="sReceipt"></param>
        private static void ConvertToPurchaseData(string sReceipt)
        {
            // Only logs the receipt; nothing is cached here.
            Logger.LogGreen("IAP Receipt:" + sReceipt);
        }

        /// <summary>
        /// 埋点
        /// </summary>
        /// <param name="product"></param>
        /// <param name="shop"></param>
        private static void TrackPurchase(Product product, ShopDef shop)
        {
            Logger.LogGreen(product.definition.id + "\t" + shop.Rewards);
            // The count returned by AddPurchaseTimes is sent with the product, localized shop
            // name, rewards, transaction ID, double flag and price.
            int times = PlayerModel.AddPurchaseTimes();
            AnalyticsModel.Instance.TrackCommodityReward(product.definition.id,
                LocationManager.GetLanguage(shop.ShopName),
                times, shop.Rewards,
                product.transactionID, CheckDiamondDouble(shop.ID) ? "Doubled" : "Normal", shop.Price);
        }

        /// <summary>
        /// 获取中奖次数
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static int GetHitTimes(ShopRaffleType type)
        {
            // Pity threshold: Low uses one constant and High and Pro share another. Any other type
            // gets -1.
            switch (type)
            {
                case ShopRaffleType.Low:
                    return ConstantConfig.Get(1005).Value;
                case ShopRaffleType.High:
                case ShopRaffleType.Pro:
                    return ConstantConfig.Get(1006).Value;
            }

            return -1;
        }

        /// <summary>
        /// 计算抽奖奖励
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetRaffleRewards(ShopRaffleType type)
        {
            // Draws one raffle reward for the type and updates that type's pity counter.
            // RaffleData.Fill receives the running total and an entry's weight and returns the new
            // total. Each entry is then asked in turn, with Select, about one random value in [0,
            // totalWeight). Returns the chosen entry's Rewards, or an empty string when none is
            // selected; the counter is saved either way.
            Dictionary<int, ShopRaffleDef> dic = ShopRaffleConfig.GetDefDic();
            List<RaffleData> rds = new List<RaffleData>();
            int totalWeight = 0;
            foreach (var def in dic)
            {
                // Low draws from entries with Type 1, and High and Pro both draw from entries with
                // Type 2.
                int select = 0;
                switch (type)
                {
                    case ShopRaffleType.Low:
                        select = 1;
                        break;
                    case ShopRaffleType.High:
                    case ShopRaffleType.Pro:
                        select = 2;
                        break;
                }

                if (def.Value.Type == select)
                {
                    RaffleData rd = new RaffleData(def.Key);
                    totalWeight = rd.Fill(totalWeight, def.Value.Weight);
                    rds.Add(rd);
                }
            }

            // 检查
            int hit = GetHitTimes(type);
            bool isHit = false;
            switch (type)
            {
                case ShopRaffleType.Low:
                    // Each draw bumps the type's counter; reaching the threshold resets it and
                    // makes this a pity draw. With a threshold of 10, draws 1 to 9 are normal and
                    // the 10th uses rare entries only.
                    LocalDataManager.ShopBuyData.lowDrawTimes++;
                    if (LocalDataManager.ShopBuyData.lowDrawTimes >= hit)
                    {
                        LocalDataManager.ShopBuyData.lowDrawTimes = 0;
                        isHit = true;
                    }

                    break;
                case ShopRaffleType.High:
                    LocalDataManager.ShopBuyData.highDrawTimes++;
                    if (LocalDataManager.ShopBuyData.highDrawTimes >= hit)
                    {
                        LocalDataManager.ShopBuyData.highDrawTimes = 0;
                        isHit = true;
                    }

                    break;
                case ShopRaffleType.Pro:
                    LocalDataManager.ShopBuyData.proDrawTimes++;
                    if (LocalDataManager.ShopBuyData.proDrawTimes >= hit)
                    {
                        LocalDataManager.ShopBuyData.proDrawTimes = 0;
                        isHit = true;
                    }

                    break;
            }

            // The pool is rebuilt from the same entries, keeping only IsRare ones and totalling
            // their weights afresh, so the rare entries keep their relative odds.
            if (isHit)
            {
                totalWeight = 0;
                List<RaffleData> hitDs = rds;
                rds = new List<RaffleData>();
                foreach (var data in hitDs)
                {
                    ShopRaffleDef sr = ShopRaffleConfig.Get(data.ID);
                    if (sr.IsRare)
                    {
                        RaffleData rd = new RaffleData(sr.ID);
                        totalWeight = rd.Fill(totalWeight, sr.Weight);
                        rds.Add(rd);
                    }
                }
            }

            int selectWeight = UnityEngine.Random.Range(0, totalWeight);
            foreach (var rd in rds)
            {
                if (rd.Select(selectWeight))
                {
                    ShopRaffleDef cfg = ShopRaffleConfig.Get(rd.ID);
                    // Drawing a rare entry naturally also restarts the pity count, so the
                    // threshold counts draws since the last rare reward.
                    if (cfg.IsRare)
                    {
                        switch (type)
                        {
                            case ShopRaffleType.Low:
                                LocalDataManager.ShopBuyData.lowDrawTimes = 0;
                                break;
                            case ShopRaffleType.High:
                                LocalDataManager.ShopBuyData.highDrawTimes = 0;
                                break;
                            case ShopRaffleType.Pro:
                                LocalDataManager.ShopBuyData.proDrawTimes = 0;
                                break;
                        }
                    }

                    LocalDataManager.ShopBuyData.Save();
                    return cfg.Rewards;
                }
            }

            // Reached when no entry selected the value, for example when no entries match the type
            // and the pool is empty.
            LocalDataManager.ShopBuyData.Save();

            return string.Empty;
        }

        /// <summary>
        /// 获取可抽奖的装备列表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<RaffleItemData> GetRaffleItemDataList(ShopRaffleType type)
        {
            // Builds the odds display for one raffle type. Entries matching the type whose first
            // reward is an item of Type 1 are grouped by their equipment's Quality, with weights
            // summed per quality and in total. Entries of other item types add no weight, so the
            // rates are shares among equipment entries only.
            List<RaffleItemData> list = new List<RaffleItemData>();
            Dictionary<int, ShopRaffleDef> dic = ShopRaffleConfig.GetDefDic();
            Dictionary<int, List<ItemData>> allDatas = new Dictionary<int, List<ItemData>>();
            float total = 0;
            // 计算总权重和当前权重
            Dictionary<int, float> dicRareWeights = new Dictionary<int, float>();

            foreach (var kv in dic)
            {
                if (kv.Value.Type == (int)type)
                {
                    //只要用一种，就随便取了
                    ItemData itemData = ItemModel.GetRewards(kv.Value.Rewards)[0];
                    ItemDef itemDef = itemData.GetConfig();
                    // Only the first reward of an entry is inspected. Type 1 items are looked up
                    // in EquipmentConfig through EquipId.
                    if (itemDef.Type == 1)
                    {
                        EquipmentDef equipDef = EquipmentConfig.Get(itemDef.EquipId);
                        total += kv.Value.Weight;
                        if (allDatas.TryGetValue(equipDef.Quality, out var list1))
                        {
                            dicRareWeights[equipDef.Quality] += kv.Value.Weight;
                            list1.Add(itemData);
                        }
                        else
                        {
                            allDatas.Add(equipDef.Quality, new List<ItemData>() { itemData });
                            dicRareWeights.Add(equipDef.Quality, kv.Value.Weight);
                        }
                    }
                }
            }

            // 填充数据
            foreach (var itemDataRare in allDatas)
            {
                RaffleItemData rid = new RaffleItemData(itemDataRare.Key);

                foreach (var data in itemDataRare.Value)
                {
                    rid.Rewards.Add(data);
                }

                // 概率计算
                // 当前概率：(品质权重)/总权重
                float hitRate = dicRareWeights[itemDataRare.Key] / total;
                // The displayed rate mixes normal and pity draws: a weight share p with pity
                // chance 1/h becomes p(1-1/h), and the pity quality adds 1/h. For example, for Low
                // with h = 10 and quality 2 holding 30 of 100 weight: 0.3*0.9 + 0.1 = 0.37, while
                // a quality holding 70 gets 0.63, summing to 1.
                float proRate = 1f / GetHitTimes(type);
                // hitR is the quality that receives the pity share: 2 for Low and 4 for High.
                // Other types keep -1, so no quality gets the share and the rates sum to 1 - 1/h.
                int hitR = -1;
                switch (type)
                {
                    case ShopRaffleType.Low:
                        hitR = 2;
                        break;
                    case ShopRaffleType.High:
                        hitR = 4;
                        break;
                }

                if (itemDataRare.Key == hitR)
                {
                    hitRate = hitRate * (1 - proRate) + proRate;
                }
                else
                {
                    hitRate = hitRate * (1 - proRate);
                }

                rid.HitRate = hitRate;
                list.Add(rid);
            }

            // Sorted by Rare in descending order, so the highest quality comes first.
            list.Sort((a, b) => { return b.Rare.CompareTo(a.Rare); });
            return list;
        }

        /// <summary>
        /// 获取广告抽取CD
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetRaffleAdsTime(ShopRaffleType type)
        {
            // Seconds until the raffle ad can be watched again, or 0 when ready. Low is once per
            // day: when adsLowDay is not behind today, it reports the seconds left in the day.
            // High uses a cooldown of the configured hours since adsHighTime; with 4 hours the
            // limit is 14400 seconds, so after 3600 seconds it returns 10800. Any other type
            // returns 50.
            switch (type)
            {
                case ShopRaffleType.Low:
                    if (LocalDataManager.ShopBuyData.adsLowDay < DateUtils.GetDays())
                    {
                        return 0;
                    }
                    else
                    {
                        return DateUtils.GetDayRemSeconds();
                    }
                case ShopRaffleType.High:
                    int limit = ConstantConfig.Get(1019).Value * 3600;
                    long time = DateUtils.GetSeconds() - LocalDataManager.ShopBuyData.adsHighTime;
                    if (time > limit)
                    {
                        return 0;
                    }
                    else
                    {
                        return (int)(limit - time);
                    }
            }

            return 50;
        }
    }
}
