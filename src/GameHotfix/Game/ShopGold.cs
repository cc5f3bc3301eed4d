/*
 * Lists the gold goods from ShopModel.GetShopGoods(ShopPlacement.Gold), one ShopGoldItem per
 * entry. The Content template is item zero. Refresh clones it into the content container whenever
 * there are more entries than items, and reuses existing items on later refreshes.
 */
using System.Collections.Generic;
using UnityEngine;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopGold : UIBaseView
    {
        private RectTransform _content;
        private ShopGoldItem _shopGoldItem;

        private List<ShopGoldItem> _items;

        protected override void ParseComponent()
        {
            _content = Find<RectTransform>("Content");
            _shopGoldItem = new ShopGoldItem();
            _shopGoldItem.SetDisplayObject(Find("Content/ShopGoldItem"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            _items = new List<ShopGoldItem>() { _shopGoldItem };
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            var shopCfg = ShopModel.GetShopGoods(ShopPlacement.Gold);
            for (int i = 0; i < shopCfg.Count; i++)
            {
                // Items are added in order, so when i equals the item count a single clone makes
                // index i valid before Show.
                if (_items.Count <= i)
                {
                    GameObject go = GameObject.Instantiate(_shopGoldItem.DisplayObject);
                    ShopGoldItem item = new ShopGoldItem();
                    item.SetDisplayObject(go);
                    item.SetParent(_content);
                    _items.Add(item);
                }

                _items[i].Show(shopCfg[i]);
            }
        }
    }
}
