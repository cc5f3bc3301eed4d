/*
 * Shows the gift pack: its price and standard price from ShopConfig under the good's ShopId, and
 * one icon per reward. Icon views are pooled in _icons. Each redraw hides them all, then shows or
 * creates as many as there are rewards. Clicking buy calls BuyShopGift unless the good's ID is
 * already in the locally saved list of bought gifts.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopGiftItem : UIBaseView
    {
        private Text _costText;
        private Button _buyBtn;
        private Text _standPriceText;
        private RectTransform _items;

        private ShopGoodsDef _shopGoodsCfg;
        /// <summary>
        /// The pool only grows; icons beyond the current reward count stay created but hidden.
        /// </summary>
        private readonly List<UIItemIcon> _icons = new List<UIItemIcon>();
        
        protected override void ParseComponent()
        {
            _costText = Find<Text>("costText");
            _buyBtn = Find<Button>("buyBtn");
            _standPriceText = Find<Text>("standPriceText");
            _items = Find<RectTransform>("items");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_buyBtn, OnBuyClick);
        }

        private void OnBuyClick()
        {
            if (_shopGoodsCfg != null)
            {
                if (LocalDataManager.ShopBuyData.buyGifts.Contains(_shopGoodsCfg.ID))
                {
                    return;
                }
                DataModelBase<ShopModel>.Instance.BuyShopGift(_shopGoodsCfg);
            }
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
                if (shopCfg != null)
                {
                    _costText.text = ShopModel.GetPriceStr(shopCfg.Price);
                    var rewards = ItemModel.GetRewards(shopCfg.Rewards);
                    foreach (var icon in _icons)
                    {
                        icon.Hide();
                    }

                    for (int i = 0; i < rewards.Count; i++)
                    {
                        // Icons are filled one at a time because ShowItemIcon adds at most one
                        // view and indexes it by position; with two rewards and an empty pool,
                        // index 0 is added before index 1 is requested.
                        await ShowItemIcon(i, rewards[i]);
                    }

                    // The standard price is written only after every reward icon has been awaited.
                    _standPriceText.text = ShopModel.GetPriceStr(shopCfg.StanderPrice);
                }
            }
        }

        private async UniTask ShowItemIcon(int idx, ItemData reward)
        {
            if (_icons.Count <= idx)
            {
                _icons.Add(await UIItemIcon.AddToParent(_items));
            }

            _icons[idx].Show(reward, ItemPlace.Box);
            _icons[idx].SetScale(0.55f);
        }
    }
}
