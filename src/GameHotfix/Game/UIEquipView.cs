/*
 * Shows the equipment screen: a top area with the equipped-slot panel, a sort button, a fuse
 * button with a badge and a hero object, above the equipment list. Refresh shows the list and the
 * panel, syncs the sort label, fuse badge and hero visibility, then runs the equipment-click guide
 * check. Model events "OnBadgeChanged" and "UpdateHeroVisible" keep the badge and hero object
 * current while registered, and each listener is removed in UnRegisterEvent with the same method.
 * The fuse view is created on the first click and reused after that.
 */
using GameHotfix.Framework;
using System;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class UIEquipView : UIBaseView
    {
        RectTransform _top;
        private Weapons _weapons;
        private Button _btnsort;
        private Text _sortText;
        private Button _btnFuse;
        private Text _fuseText;
        private GameObject _fuseBadge;
        private ListEquip _listEquip;
        private GameObject _ninjaH;
        private UIFuseView _fuseView;
        
        
        protected override void ParseComponent()
        {
            _top = Find<RectTransform>("top");
            // The child views wrap objects already under this view, so they exist before Refresh
            // shows them.
            _weapons = new Weapons();
            _weapons.SetDisplayObject(Find("top/Weapons"));
            _btnsort = Find<Button>("top/tab/btnsort");
            _sortText = Find<Text>("top/tab/btnsort/sortText");
            _btnFuse = Find<Button>("top/tab/btnFuse");
            _fuseText = Find<Text>("top/tab/btnFuse/fuseText");
            _fuseBadge = Find("top/tab/btnFuse/fuseBadge");
            _ninjaH = Find("top/ninjaH");
            _listEquip = new ListEquip();
            _listEquip.SetDisplayObject(Find("ListEquip"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            _top.AdapterFullScreen();
            _listEquip.RectTransform.AdapterFullScreen();
            ListenButton(_btnsort, OnSortTabClick);
            ListenButton(_btnFuse, OnFuseTabClick);
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            DataModelBase<WeaponsModel>.Instance.AddEventListener("OnBadgeChanged", OnFuseBadgeChange);
            DataModelBase<WeaponsModel>.Instance.AddEventListener("UpdateHeroVisible", UpdateHeroVisible);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("OnBadgeChanged", OnFuseBadgeChange);
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("UpdateHeroVisible", UpdateHeroVisible);
        }

        private void OnFuseBadgeChange(BaseEvent a = null)
        {
            // Only the boolean result is used; the fuse list it fills is ignored here.
            var ret = DataModelBase<WeaponsModel>.Instance.CheckEquipFuse(out var fuseList);
            _fuseBadge.gameObject.SetActive(ret);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _listEquip.Show();
            _weapons.Show();
            UpdateSortText();
            OnFuseBadgeChange();
            // Each refresh shows the hero again, whatever an earlier event set.
            UpdateHeroVisible(true);
            DataModelBase<GuideModel>.Instance.CheckGuide(GuideId.EquipClick);
        }

        void UpdateHeroVisible(BaseEvent evt)
        {
            // The event object must be a boxed bool, or the cast throws.
            this.UpdateHeroVisible((bool)evt.EventObj);
        }

        void UpdateHeroVisible(bool visible)
        {
            _ninjaH.SetActive(visible);
        }

        void UpdateSortText()
        {
            // Sort types outside these three leave the label as it was.
            switch (DataModelBase<WeaponsModel>.Instance.GetSortType())
            {
                case SortType.Grade:
                    _sortText.text = LocationManager.GetLanguage(1099);
                    break;
                case SortType.Slot:
                    _sortText.text = LocationManager.GetLanguage(1108);
                    break;
                case SortType.Rare:
                    _sortText.text = LocationManager.GetLanguage(1107);
                    break;
            }
        }

        void OnSortTabClick()
        {
            // The model advances the sort type; only the label is updated here.
            DataModelBase<WeaponsModel>.Instance.ChangeSortType();
            UpdateSortText();
        }

        async void OnFuseTabClick()
        {
            // Created once; later clicks show the same view again.
            if (_fuseView == null)
            {
            	// Parented under the main window rather than under this view.
            	_fuseView = await UIFuseView.AddToParent( WindowManager.Instance.GetWindow<UIMainWindow>(1u).RectTransform );
            }           
            _fuseView.Show();
        }
    }
}
