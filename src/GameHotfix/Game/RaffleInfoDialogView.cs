/*
 * Lists the entries of one raffle type. Refresh reads a ShopRaffleType from its first argument.
 * UpdateView then clones a hidden template RaffleItem once per entry from ShopModel into a
 * scrolling content container and sizes the content to fit. Dispose disposes the items that were
 * created.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class RaffleInfoDialogView:AlertDialogView
    {
        private Button _btnClose;

        private RectTransform _content;
        private RaffleItem _raffleItem;
        private ShopRaffleType _raffleType;

        public RaffleInfoDialogView() : base(UIConfig.uiRaffleInfoDialog)
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("bg/top/btnClose");
            _content = Find<RectTransform>("bg/scrollView/Viewport/Content");
            _raffleItem = new RaffleItem();
            _raffleItem.SetDisplayObject(Find("bg/RaffleItem"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, CloseAlert);
            // The template is hidden at setup, so only its clones appear in the list.
            _raffleItem.Hide();
        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);

            // The first argument must be a ShopRaffleType, or the cast throws.
            _raffleType = (ShopRaffleType) arg[0];
            
            UpdateView();
        }
        
        private void UpdateView()
        {
            // Previous rows are destroyed before rebuilding, so refreshing does not stack entries.
            foreach (Transform child in _content)
            {
                Object.Destroy(child.gameObject);
            }
            var raffleDatas = ShopModel.Instance.GetRaffleItemDataList(_raffleType);

            foreach (var data in raffleDatas)
            {
                RaffleItem raffleItem = new RaffleItem();
                var item = Object.Instantiate(_raffleItem.DisplayObject);
                raffleItem.SetDisplayObject(item);
                raffleItem.SetParent(_content);
                raffleItem.Show(data);
                _raffleItems.Add(raffleItem);
            }

            // Content height grows by 500 per entry at a fixed width of 900. Three entries give
            // 1500, and an empty list gives 0.
            _content.sizeDelta = new Vector2(900f, raffleDatas.Count * 500);



        }

        private readonly List<RaffleItem> _raffleItems = new List<RaffleItem>();
        public override void Dispose()
        {
            base.Dispose();
            foreach (var item in _raffleItems)
            {
                item.Dispose();
            }
            _raffleItems.Clear();
        }
    }
}
