/*
 * Lists the daily shop goods in six ShopDailyItem views (the Content template plus five clones)
 * and shows a refresh countdown in the title. Refresh fills the items from ShopModel.GetShopDaily
 * in order and hides unused ones. On its first call it also registers a timer that rewrites the
 * countdown text. Dispose deletes that timer and clears its key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopDaily : UIBaseView
    {
        private Text _freshTime;
        private RectTransform _content;
        private ShopDailyItem _shopDailyItem;

        private List<ShopDailyItem> _items;
        private uint _timerKey;
        
        protected override void ParseComponent()
        {
            _freshTime = Find<Text>("bg/title/freshTime");
            _content = Find<RectTransform>("Content");
            _shopDailyItem = new ShopDailyItem();
            _shopDailyItem.SetDisplayObject(Find("Content/ShopDailyItem"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            _items = new List<ShopDailyItem>() { _shopDailyItem };
            for (int i = 0; i < 5; i++)
            {
                GameObject go = GameObject.Instantiate(_shopDailyItem.DisplayObject);
                ShopDailyItem item = new ShopDailyItem();
                item.SetDisplayObject(go);
                item.SetParent(_content);
                _items.Add(item);
            }
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            var shopCfg = ShopModel.GetShopDaily();
            // Config entries past the sixth have no item and are not displayed.
            for (int i = 0; i < _items.Count; i++)
            {
                if (shopCfg.Count > i)
                {
                    _items[i].Show(shopCfg[i]);
                }
                else
                {
                    _items[i].Hide();
                }
            }

            // The key check makes repeated Refresh calls reuse the one timer, and Dispose resets
            // the key to zero so a later Refresh can register again.
            if (_timerKey == 0)
            {
                _timerKey = TimerHeap.AddTimer(0, 1000, () =>
                {
                    _freshTime.text = LocationManager.FormatLanguage(1025, DateUtils.GetTimeFormat(DateUtils.GetDayRemSeconds(), 3));
                });
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            TimerHeap.DelTimer(_timerKey);
            _timerKey = 0;
        }
    }
}
