/*
 * Lists the equipment from a fuse, plus optional item rewards, in a scroll view that the claim
 * button closes. Refresh expects a List<Equipment> at arg[0] and a List<ItemData> or null at
 * arg[1]. Each refresh disposes the previous icons and destroys leftover children first. The
 * equipment icons are then laid out in a four-column grid, popped in one after another, and the
 * content height is sized to their rows.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class FuseDialogView : AlertDialogView
    {
        private RectTransform _rewards;
        private Button _btnClaim;

        /// <summary>
        /// Tracked so that the next refresh and Dispose can stop their tweens and release them.
        /// </summary>
        private List<UIEquipIcon> _equipIcons = new List<UIEquipIcon>();
        private List<UIItemIcon> _itemIcons = new List<UIItemIcon>();
        
        public FuseDialogView() : base("uiFuseDialog")
        {
        }

        protected override void ParseComponent()
        {
            _rewards = Find<RectTransform>("rewardsView/ScrollView/Viewport/rewards");
            _btnClaim = Find<Button>("btnClaim");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClaim, CloseAlert);
        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            InitRewards(arg);
        }
        
        private async void InitRewards(params object[] arg)
        {
            var equips = (List<Equipment>) arg[0];
            foreach (var oldIcon in _equipIcons)
            {
                // Kills the pop sequence that SrotEquipIcon targeted at this RectTransform.
                oldIcon.RectTransform.DOKill();
                oldIcon.Dispose();
            }
            foreach (var oldItemIcon in _itemIcons)
            {
                oldItemIcon.Dispose();
            }
            _equipIcons.Clear();
            _itemIcons.Clear();
            foreach (Transform child in _rewards)
            {
                GameObject.Destroy(child.gameObject);
            }
            foreach (var equip in equips)
            {
                // Icons are awaited one by one, so the list keeps the equipment order; each starts
                // hidden at 0.6 scale until its pop shows it.
                var equipIcon = await UIEquipIcon.AddToParent(_rewards);
                equipIcon.Interactable = false;
                equipIcon.Show(equip);
                equipIcon.RectTransform.localScale = Vector3.one * 0.6f;
                equipIcon.DisplayObject.SetActive(false);
                _equipIcons.Add(equipIcon);
                //埋点
                DataModelBase<AnalyticsModel>.Instance.TrackEquipFuse((int)equip.slot,equip.lv,(int)equip.rare,equip.tid);
            }
            //装备合成
            if (arg[1] != null)
            {
                var rewards = (List<ItemData>) arg[1];
                foreach (var pair in rewards)
                {
                    var itemIcon = await UIItemIcon.AddToParent(_rewards);
                    itemIcon.Show(pair);
                    _itemIcons.Add(itemIcon);
                }
            }

            // Layout runs only after every icon has loaded.
            SrotEquipIcon();
        }

        /// <summary>
        /// Places four icons per row, 170 units apart, so i = 5 gives column 1, row 1 and position
        /// (-77, -255). Each pop is delayed 0.15 s per index, and item icons are not positioned
        /// here.
        /// </summary>
        private void SrotEquipIcon()
        {
            for (var i = 0; i < _equipIcons.Count; i++)
            {
                var column = i / 4;
                var row = i % 4;
                var icon = _equipIcons[i];
                icon.RectTransform.anchorMax = new Vector2(0.5f,1);
                icon.RectTransform.anchorMin = new Vector2(0.5f,1);
                icon.RectTransform.localPosition = new Vector3(-247 + row * 170,-85 - column * 170,0);
                var qunence = DOTween.Sequence();
                qunence.AppendCallback(() =>
                {
                    icon.DisplayObject.SetActive(true);
                });
                qunence.Append(icon.RectTransform.DOScale(1, 0.1f));
                qunence.Append(icon.RectTransform.DOScale(0.4f, 0.1f));
                qunence.Append(icon.RectTransform.DOScale(0.6f, 0.1f));
                qunence.SetDelay(0.15f * i);
                // Targeting the RectTransform lets DOKill on it stop this sequence.
                qunence.SetTarget(icon.RectTransform);
            }
            var sizeDelta = _rewards.sizeDelta;
            // Five icons give 2 rows and a height of 426; zero icons give (-1) / 4 = 0, plus 1, so
            // the height is 256.
            var rowCount = (_equipIcons.Count - 1) / 4 + 1;
            _rewards.sizeDelta = new Vector2(sizeDelta.x, rowCount * 170 + 86);
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _equipIcons)
            {
                icon.RectTransform.DOKill();
                icon.Dispose();
            }
            
            foreach (var itemIcon in _itemIcons)
            {
                itemIcon.Dispose();
            }
        }
    }
}
