/*
 * Shows one diamond pack whose price and reward come from ShopConfig under the good's ShopId, plus
 * a double badge from ShopModel.CheckDiamondDouble. Clicking buy goes through ShopModel.BuyShop.
 * Its callback records the purchase with AddBuyDiamond and redraws, so the badge reflects the new
 * state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopDiamondItem : UIBaseView
    {
        private Button _buyBtn;
        private Text _costText;
        private Image _icon;
        private Text _rewardsNum;
        private GameObject _x2;

        private ShopGoodsDef _shopGoodsCfg;
        
        protected override void ParseComponent()
        {
            _buyBtn = Find<Button>("buyBtn");
            _costText = Find<Text>("buyBtn/costText");
            _icon = Find<Image>("icon");
            _rewardsNum = Find<Text>("rewardsNum");
            _x2 = Find("x2");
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
                var shopCfg = ShopConfig.Get(_shopGoodsCfg.ShopId);
                _costText.text = ShopModel.GetPriceStr(shopCfg.Price);
                _rewardsNum.text = GetRewardsNum(shopCfg.Rewards).ToString();
                _x2.SetActive(ShopModel.CheckDiamondDouble(_shopGoodsCfg.ShopId));
                // The sprite is loaded asynchronously from the Shop atlas, and it is sized
                // natively only after it arrives.
                _icon.sprite = await Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Shop", _shopGoodsCfg.Icon);
                _icon.SetNativeSize();
            }
        }

        private int GetRewardsNum(string rewards)
        {
            var rewardsCfg = ItemModel.GetRewards(rewards);
            // Only the first reward's count is displayed; an empty reward list gives 0.
            return rewardsCfg.Count > 0 ? rewardsCfg[0].Count : 0;
        }

        private void OnBuyClick()
        {
            if (_shopGoodsCfg != null)
            {
                // The ID is copied before the callback, so the completed purchase is recorded for
                // the good that was clicked even if a later Refresh replaces _shopGoodsCfg.
                var shopId = _shopGoodsCfg.ShopId;
                DataModelBase<ShopModel>.Instance.BuyShop(shopId, () =>
                {
                    ShopModel.AddBuyDiamond(shopId);
                    UpdateView();
                });
            }
        }
    }
}
