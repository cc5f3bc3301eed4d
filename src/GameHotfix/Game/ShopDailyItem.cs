/*
 * Renders one daily-shop good: its cost in diamonds or gold, its reward icon, and which of the buy
 * button, ad button or bought marker is visible. ShopModel.IsDailyGoodsOk decides whether the good
 * can still be bought. IsDailyGoodsAds decides whether it needs a reward ad first. Both buttons
 * lead to the same click handler, which rechecks that state before calling BuyDailyHero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopDailyItem : UIBaseView
    {
        private Text _nameText;
        private Button _buyBtn;
        private GameObject _diamond;
        private GameObject _gold;
        private Text _costText;
        private Text _salesText;
        private RectTransform _icon;
        private GameObject _hasBuy;
        private Button _adsBtn;
        private GameObject _redPoint;

        private ShopGoodsDef _shopGoodsCfg;
        private UIItemIcon _itemIcon;
        
        protected override void ParseComponent()
        {
            _nameText = Find<Text>("bg/nameText");
            _buyBtn = Find<Button>("buyBtn");
            _diamond = Find("buyBtn/diamond");
            _gold = Find("buyBtn/gold");
            _costText = Find<Text>("buyBtn/costText");
            _salesText = Find<Text>("_/salesText");
            _icon = Find<RectTransform>("icon");
            _hasBuy = Find("hasBuy");
            _adsBtn = Find<Button>("adsBtn");
            _redPoint = Find("redPoint");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_buyBtn, OnBuyClick);
            // The ad button reuses OnBuyClick, because the handler itself picks the ad path from
            // IsDailyGoodsAds.
            ListenButton(_adsBtn, OnBuyClick);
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
                // A nonzero Diamond price wins and the Gold price is shown otherwise, so a good
                // with both prices set displays only diamonds.
                if (_shopGoodsCfg.Diamond != 0)
                {
                    _costText.text = _shopGoodsCfg.Diamond.ToString();
                    _diamond.SetActive(true);
                    _gold.SetActive(false);
                }
                else
                {
                    _costText.text = _shopGoodsCfg.Gold.ToString();
                    _diamond.SetActive(false);
                    _gold.SetActive(true);
                }

                // Only the first parsed reward is shown in the icon.
                var reward = ItemModel.GetRewards(_shopGoodsCfg.Rewards)[0];
                _nameText.SetLanguageID(_shopGoodsCfg.Name);

                // The icon view is created on the first redraw and reused by every later redraw.
                _itemIcon ??= await UIItemIcon.AddToParent(_icon);
                _itemIcon.Show(reward, ItemPlace.Shop, _shopGoodsCfg);
                _itemIcon.SetScale(0.75f);

                var isOk = DataModelBase<ShopModel>.Instance.IsDailyGoodsOk(_shopGoodsCfg);
                var isAds = DataModelBase<ShopModel>.Instance.IsDailyGoodsAds(_shopGoodsCfg);
                // Example: with isOk true and isAds false, only the buy button shows; with isOk
                // true and isAds true, the ad button and red point show instead; with isOk false,
                // the bought marker shows.
                _hasBuy.SetActive(!isOk);
                _adsBtn.gameObject.SetActive(isAds);
                _redPoint.SetActive(isAds);
                _buyBtn.gameObject.SetActive(isOk && !isAds);

                _salesText.text = LocationManager.FormatLanguage(1027, _shopGoodsCfg.Sales);
                // The sales label's parent is hidden for goods whose FreeType is 2.
                _salesText.transform.parent.gameObject.SetActive(_shopGoodsCfg.FreeType != 2);
            }
        }

        private void OnBuyClick()
        {
            if (_shopGoodsCfg != null
                && DataModelBase<ShopModel>.Instance.IsDailyGoodsOk(_shopGoodsCfg)) //已经购买则隐藏了按钮
            {
                if (DataModelBase<ShopModel>.Instance.IsDailyGoodsAds(_shopGoodsCfg))
                {
                    ADSModel.ShowRewardAds(() =>
                    {
                        DataModelBase<ShopModel>.Instance.BuyDailyHero(_shopGoodsCfg);
                    }, "ShopAdsDaily", "Shop");
                }
                else
                {
                    DataModelBase<ShopModel>.Instance.BuyDailyHero(_shopGoodsCfg);
                }
            }
            // The red-dot event is dispatched after every click, whether or not a purchase was
            // made.
            DataModelBase<PlayerModel>.Instance.DispatchEvent("RED_DOT_SHOP");
        }
    }
}
