/*
 * Shows the shop's advert offers in a fixed pool of three ShopAdsItem views: the item found under
 * Content is the template, and two clones are added beside it once components are parsed. Each
 * Refresh asks ShopModel.GetShopAds for the current list and fills the items in order, hiding the
 * rest. When the list is empty it hides the whole panel instead.
 */
using System.Collections.Generic;
using UnityEngine;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopAds : UIBaseView
    {
        private RectTransform _content;
        private ShopAdsItem _shopAdsItem;

        private List<ShopAdsItem> _items;

        protected override void ParseComponent()
        {
            _content = Find<RectTransform>("Content");
            _shopAdsItem = new ShopAdsItem();
            _shopAdsItem.SetDisplayObject(Find("Content/ShopAdsItem"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // The template itself is slot 0, so the pool holds three items and any ads beyond the
            // third are not displayed.
            _items = new List<ShopAdsItem>() { _shopAdsItem };
            for (int i = 0; i < 2; i++)
            {
                GameObject go = GameObject.Instantiate(_shopAdsItem.DisplayObject);
                ShopAdsItem item = new ShopAdsItem();
                item.SetDisplayObject(go);
                item.SetParent(_content);
                _items.Add(item);
            }
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            var ads = ShopModel.GetShopAds();
            if (ads.Count == 0)
            {
                Hide();
            }
            else
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    if (ads.Count > i)
                    {
                        _items[i].Show(ads[i]);
                    }
                    else
                    {
                        _items[i].Hide();
                    }
                }
            }
        }
    }
}
