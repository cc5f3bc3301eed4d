/*
 * Shows an equipment's icon together with what dismantling it would yield, and dismantles it on
 * confirm. Refresh stores the Equipment from arg[0] and redraws; the dismantle button closes the
 * dialog before it tells WeaponsModel to dismantle by uid.
 */
using UnityEngine.UI;
using UnityEngine;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class DismantleDialogView : AlertDialogView
    {
        private Button _btnClose;
        private RectTransform _equipIcon;
        private Button _btnDismantle;
        private RectTransform _items;

        public DismantleDialogView() : base("uiDismantleDialog")
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("btnClose");
            _equipIcon = Find<RectTransform>("equipIcon");
            _btnDismantle = Find<Button>("btnDismantle");
            _items = Find<RectTransform>("items");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnDismantle, OnDismantleClick);
            ListenButton(_btnClose, CloseAlert);
        }

        private Equipment _equipData;
        private UIEquipIcon _eIcon;

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _equipData = (Equipment) arg[0];
            UpdateView();
        }

        /// <summary>
        /// Both containers are cleared with Object.Destroy before they are refilled. The output
        /// icons are awaited one at a time, so they are added in the order GetDismantleOutputs
        /// returns them; an empty list leaves _items empty.
        /// </summary>
        private async void UpdateView()
        {
            foreach (Transform child in _equipIcon)
            {
                Object.Destroy(child.gameObject);
            }

            _eIcon = await UIEquipIcon.AddToParent(_equipIcon);
            _eIcon.Show(_equipData);
            // The preview icon only displays the item here, so clicks on it are disabled.
            _eIcon.Interactable = false;
            _eIcon.DisplayObject.transform.localScale = Vector3.one * 1f;

            var data = WeaponsModel.GetDismantleOutputs(_equipData);
            foreach (Transform child in _items)
            {
                Object.Destroy(child.gameObject);
            }

            for (int i = 0; i < data.Count; i++)
            {
                var itemIcon = await UIItemIcon.AddToParent(_items);
                itemIcon.Show(data[i]);
                itemIcon.DisplayObject.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Does nothing until Refresh has set _equipData. The dialog closes first, then the
        /// dismantle, the RED_DOT_EQUIP event and the hero hiding follow.
        /// </summary>
        private void OnDismantleClick()
        {
            if (_equipData != null)
            {
                DoCloseAlert();
                WeaponsModel.Instance.DismantleEquip(_equipData.uid);
                PlayerModel.Instance.DispatchEvent("RED_DOT_EQUIP");
                WeaponsModel.Instance.SetHeroVisible(false);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _eIcon?.Dispose();
        }
    }
}
