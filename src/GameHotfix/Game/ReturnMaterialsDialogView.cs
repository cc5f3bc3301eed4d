/*
 * Shows a list of returned material rewards and closes when Claim is pressed. Refresh clears the
 * reward container and then, when arg[0] holds a List<ItemData>, adds one item icon per entry;
 * Dispose releases the created icons together with the view.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GameHotfix.Game
{
    public class ReturnMaterialsDialogView : AlertDialogView
    {
        private RectTransform _rewards;
        private Button _btnClaim;
        private List<UIEquipIcon> _equipIcons = new List<UIEquipIcon>();
        private List<UIItemIcon> _itemIcons = new List<UIItemIcon>();

        public ReturnMaterialsDialogView() : base("uiReturnMaterialsDialog")
        {

        }

        protected override void ParseComponent()
        {
            _rewards = Find<RectTransform>("rewards");
            _btnClaim = Find<Button>("btnClaim");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // Claim just closes the alert; this view does nothing else with the rewards.
            ListenButton(_btnClaim, CloseAlert);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            InitRewards(arg);
        }

        //初始奖励列表
        private async void InitRewards(params object[] arg)
        {
            // Object.Destroy takes effect at the end of the frame, so old icons stay in the
            // hierarchy until then.
            foreach (Transform child in _rewards)
            {
                Object.Destroy(child.gameObject);
            }

            // A null arg[0] leaves the container empty; a non-null value that is not a
            // List<ItemData> makes the cast throw.
            if (arg[0] != null) 
            {
                var rewards = (List<ItemData>) arg[0];
                foreach (var pair in rewards)
                {
                    // Icons are awaited one at a time, so they appear in list order; each is
                    // scaled to 0.9 after Show.
                    var itemIcon = await UIItemIcon.AddToParent(_rewards);
                    itemIcon.Show(pair);
                    _itemIcons.Add(itemIcon);
                    itemIcon.SetScale(0.9f);
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _equipIcons)
            {
                icon.Dispose();
            }

            foreach (var icon in _itemIcons)
            {
                icon.Dispose();
            }
        }
    }
}
