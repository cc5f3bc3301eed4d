/*
 * Shows one gold good, which is paid for in one of three ways: real money through
 * ShopModel.BuyShop when it has a ShopId, a reward ad when it is free today, or a diamond cost
 * otherwise. Before each redraw, ChangeGoldReward may rewrite the good's reward string from the
 * top map. Both the display and the diamond and ad paths read that rewritten string. A free claim
 * stores the current day in local shop data, which turns the free state off until
 * DateUtils.GetDays moves past it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopGoldItem : UIBaseView
    {
        private Image _icon;
        private Button _buyBtn;
        private Text _costText;
        private GameObject _diamond;
        private Text _rewardsNum;
        private GameObject _free;
        private RectTransform _redPoint;

        private ShopGoodsDef _shopGoodsCfg;

        protected override void ParseComponent()
        {
            _icon = Find<Image>("icon");
            _buyBtn = Find<Button>("buyBtn");
            _costText = Find<Text>("buyBtn/costText");
            _diamond = Find("buyBtn/costText/diamond");
            _rewardsNum = Find<Text>("buyBtn/rewardsNum");
            _free = Find("buyBtn/free");
            _redPoint = Find<RectTransform>("redPoint");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_buyBtn, OnBuyClick);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _shopGoodsCfg = (ShopGoodsDef)arg[0];
            UpdateView();
        }

        private async void UpdateView()
        {
            if (_shopGoodsCfg != null)
            {
                // This runs first so that the reward count read below already reflects the current
                // top map.
                ChangeGoldReward();

                // A nonzero ShopId marks a store purchase priced in ShopConfig, while zero means a
                // diamond-priced good, so the diamond icon shows only for zero.
                var isPurchase = _shopGoodsCfg.ShopId != 0;
                _diamond.SetActive(!isPurchase);

                string rewards;
                if (isPurchase)
                {
                    var shopCfg = ShopConfig.Get(_shopGoodsCfg.ShopId);
                    _costText.text = ShopModel.GetPriceStr(shopCfg.Price);
                    rewards = shopCfg.Rewards;
                }
                else
                {
                    _costText.text = _shopGoodsCfg.Diamond.ToString();
                    rewards = _shopGoodsCfg.Rewards;
                }

                var reward = ItemModel.GetRewards(rewards)[0];
                _rewardsNum.text = reward.Count.ToString();

                // When the good is free, the free label and red point replace the cost text.
                var isFree = IsGoldFree(_shopGoodsCfg);
                _free.SetActive(isFree);
                _redPoint.gameObject.SetActive(isFree);
                _costText.gameObject.SetActive(!isFree);

                _icon.sprite = await Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Shop", _shopGoodsCfg.Icon);
                _icon.SetNativeSize();
            }
        }

        private void ChangeGoldReward()
        {
            // Only goods 7, 8 and 9 scale with the map; any other gold good keeps its configured reward.
            var num = 0;
            var goldBase = ConstantConfig.Get(1007).Value;
            var map = MapModel.Instance.GetTopMap();
            switch (_shopGoodsCfg.ID)
            {
                case 7:
                    // Example with a base of 1000 and top map 3: 1000 + 1000 / 10 * 2 = 1200, so
                    // good 7 grants 2400, good 8 grants 7200 and good 9 grants 28800. The division
                    // is integer, so a base of 105 adds 10 per map.
                    num = (goldBase + goldBase / 10 * (map - 1)) * 2;
                    break;
                case 8:
                    num = (goldBase + goldBase / 10 * (map - 1)) * 6;
                    break;
                case 9:
                    num = (goldBase + goldBase / 10 * (map - 1)) * 24;
                    break;
                default:
                    return;
            }

            // The result is written back into the good's config object, so later reads of Rewards,
            // including the grant paths in OnBuyClick, use the scaled amount.
            _shopGoodsCfg.Rewards = "209001|" + num;
        }

        private void OnBuyClick()
        {
            if (_shopGoodsCfg != null)
            {
                if (_shopGoodsCfg.ShopId == 0)
                {
                    if (IsGoldFree(_shopGoodsCfg))
                    {
                        ADSModel.ShowRewardAds(() =>
                        {
                            ItemModel.Instance.Add("GoldStoreADS", _shopGoodsCfg.Rewards);
                            DialogManager.ShowRewardsDialog(_shopGoodsCfg.Rewards);
                            LocalDataManager.ShopBuyData.goldClaimDays = DateUtils.GetDays();
                            LocalDataManager.ShopBuyData.Save();
                            UpdateView();
                        }, "GoldStoreADS", "Shop");
                    }
                    else
                    {
                        // Diamonds are checked before the cost is taken; when they are short, only
                        // a tip is shown and nothing is granted.
                        if (ItemModel.CheckItemEnough(209003, _shopGoodsCfg.Diamond))
                        {
                            ItemModel.Instance.Cost(209003, _shopGoodsCfg.Diamond, "GoldStore", true);
                            ItemModel.Instance.Add("GoldStore", _shopGoodsCfg.Rewards);
                            DialogManager.ShowRewardsDialog(_shopGoodsCfg.Rewards);
                        }
                        else
                        {
                            UITipView.AddTips(1017);
                        }
                    }
                }
                else
                {
                    DataModelBase<ShopModel>.Instance.BuyShop(_shopGoodsCfg.ShopId, null);
                }
            }
            DataModelBase<PlayerModel>.Instance.DispatchEvent("RED_DOT_SHOP");
        }

        public bool IsGoldFree(ShopGoodsDef cfg)
        {
            // FreeType must be 1 for a good to be free at all. Example: after a claim on day 500,
            // goldClaimDays is 500, so the good is not free again until GetDays returns 501.
            return cfg.FreeType == 1 && LocalDataManager.ShopBuyData.goldClaimDays < DateUtils.GetDays();
        }
    }
}
