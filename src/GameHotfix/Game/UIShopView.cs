/*
 * Builds the shop screen, where each section is a sub-view bound to a child of the scroll content.
 * On each Refresh, and on every "shopGoodsChange" event from ShopModel, it shows the listed
 * sections and resizes the content to their combined height. It then checks the GoldKeyDraw guide
 * and, while that guide is current, scrolls the content to a fixed offset.
 */
using GameInit.Framework;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class UIShopView : UIBaseView
    {
        private RectTransform _scrollView;
        private RectTransform _content;
        
        private ShopGift _shopGift;
        private ShopDaily _shopDaily;
        private ShopRaffle _shopRaffle;
        private ShopAds _shopAds;
        private ShopDiamond _shopDiamond;
        private ShopGold _shopGold;
        
        protected override void ParseComponent()
        {
            _scrollView = Find<RectTransform>("ScrollView");
            _content = Find<RectTransform>("ScrollView/Viewport/Content");
            _shopGift = new ShopGift() { };
            _shopGift.SetDisplayObject( Find("ScrollView/Viewport/Content/ShopGift"));
            
            _shopDaily = new ShopDaily() { };
            _shopDaily.SetDisplayObject( Find("ScrollView/Viewport/Content/ShopDaily"));
            
            _shopRaffle = new ShopRaffle() { };
            _shopRaffle.SetDisplayObject( Find("ScrollView/Viewport/Content/ShopRaffle"));
            
            _shopAds = new ShopAds() { };
            _shopAds.SetDisplayObject( Find("ScrollView/Viewport/Content/ShopAds"));
            
            _shopDiamond = new ShopDiamond() { };
            _shopDiamond.SetDisplayObject( Find("ScrollView/Viewport/Content/ShopDiamond"));
            
            _shopGold = new ShopGold() { };
            _shopGold.SetDisplayObject( Find("ScrollView/Viewport/Content/ShopGold"));
        }
        
        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // Makes the scroll view fit the full screen once, after the components are found.
            _scrollView.AdapterFullScreen();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            ShopModel.Instance.AddEventListener("shopGoodsChange", OnRefresh);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            ShopModel.Instance.RemoveEventListener("shopGoodsChange", OnRefresh);
        }

        private void OnRefresh(BaseEvent evt)
        {
            Refresh();
        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);

            // Only these five sections are shown and measured, in this order.
            List<UIBaseView> shopViewList = new List<UIBaseView>()
            {
                _shopGift,
                _shopRaffle,
                _shopDaily,
                _shopGold,
                _shopDiamond,
            };

            float size = 0;
            foreach (var shopView in shopViewList)
            {
                shopView.Show();
                // Show runs first, so a section that hid itself during Show is left out of the
                // height. For example, heights of 400, 300 and a hidden 500 give 700.
                if (shopView.DisplayObject.activeSelf)
                {
                    size += shopView.RectTransform.sizeDelta.y;
                }
            }

            // Width 0 leaves the content's horizontal size to its anchors. Only the height comes
            // from the sum.
            _content.sizeDelta = new Vector2(0, size);
            // The guide check must run before GetCurrentGuide, so that a guide started here
            // already moves the scroll.
            GuideModel.Instance.CheckGuide(GuideId.GoldKeyDraw);
            if(GuideModel.Instance.GetCurrentGuide() == GuideId.GoldKeyDraw)
            {
                // Jumps the content to y 1111 while the GoldKeyDraw guide is active.
                _content.localPosition = new Vector3(0, 1111, 0);
            }
        }
    }
}
