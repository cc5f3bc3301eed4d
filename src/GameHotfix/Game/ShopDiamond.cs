/*
 * Lists the diamond packs from ShopModel.GetShopGoods(ShopPlacement.Diamond), one ShopDiamondItem
 * per entry. The Content template is the first item. Refresh clones it into the content container
 * whenever the config has more entries than there are items, so the pool grows to the largest
 * count seen and is reused on later refreshes.
 */
using System.Collections.Generic;
using UnityEngine;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopDiamond : UIBaseView
    {
        private RectTransform _content;
        private ShopDiamondItem _shopDiamondItem;

        private List<ShopDiamondItem> _items;
        
        protected override void ParseComponent()
        {
            _content = Find<RectTransform>("Content");
            _shopDiamondItem = new ShopDiamondItem();
            _shopDiamondItem.SetDisplayObject(Find("Content/ShopDiamondItem"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            _items = new List<ShopDiamondItem>(){_shopDiamondItem};
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            var shopCfg = ShopModel.GetShopGoods(ShopPlacement.Diamond);
            for (int i = 0; i < shopCfg.Count; i++)
            {
                // Example: with three entries and one existing item, the second and third
                // iterations each clone the template before calling Show.
                if (_items.Count <= i)
                {
                    GameObject go = GameObject.Instantiate(_shopDiamondItem.DisplayObject);
                    ShopDiamondItem item = new ShopDiamondItem();
                    item.SetDisplayObject(go);
                    item.SetParent(_content);
                    _items.Add(item);
                }

                _items[i].Show(shopCfg[i]);
            }
        }
    }
}
