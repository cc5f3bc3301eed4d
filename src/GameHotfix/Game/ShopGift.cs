/*
 * Shows the single gift offer from ShopModel.GetShopGift in one ShopGiftItem, or hides the whole
 * panel when the model returns null.
 */
using UnityEngine;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopGift : UIBaseView
    {
        private ShopGiftItem _shopGiftItem;

        protected override void ParseComponent()
        {
            _shopGiftItem = new ShopGiftItem();
            _shopGiftItem.SetDisplayObject(Find("ShopGiftItem"));
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            var shopGoods = ShopModel.GetShopGift();
            if (shopGoods != null)
            {
                // ShopGiftItem reads the good passed here as arg[0].
                _shopGiftItem.Show(shopGoods);
            }
            else
            {
                Hide();
            }
        }
    }
}
