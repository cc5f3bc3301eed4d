/*
 * Displays one equipment entry in the fuse list. It wraps a UIEquipIcon created on first show,
 * marks whether the item is equipped as a weapon, and overlays a lock or selection mark based on
 * the item's fuse state. Clicking the icon adds the item to the fuse selection. While registered,
 * each item redraws on the weapons model's UpdateFuseItem and UpdateWeapon events.
 */
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;

namespace GameHotfix.Game
{
    public class UIListFuseItem : UIBaseView
    {
        RectTransform _icon;
        GameObject _lock;
        GameObject _select;
        GameObject _isWeapon;
        protected override void ParseComponent() {
            _icon = Find<RectTransform>("icon");
            _lock = Find("lock");
            _select = Find("select");
            _isWeapon = Find("isWeapon");
        }
        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            DataModelBase<WeaponsModel>.Instance.AddEventListener("UpdateFuseItem", UpdateView);
            DataModelBase<WeaponsModel>.Instance.AddEventListener("UpdateWeapon", UpdateView);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("UpdateFuseItem", UpdateView);
            DataModelBase<WeaponsModel>.Instance.RemoveEventListener("UpdateWeapon", UpdateView);
        }

        void OnItemClick()
        {
            // A click with no equipment set does nothing.
            if (_equipData != null)
            {
                DataModelBase<WeaponsModel>.Instance.AddFuse(_equipData);
            }
        }
        #region 加载方法
        public static async UniTask<UIListFuseItem> AddToParent(RectTransform parent)
        {
            return  await AddToParent<UIListFuseItem>(ResPathUtils.GetUIPrefab("uiListFuseItem"), parent);
        }
        #endregion
        Equipment _equipData;
        UIEquipIcon _equipIcon;

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _equipData = (Equipment) arg[0];
            ShowEquip();
        }

        /// <summary>
        /// The inner icon is created once and reused; its click handler, data and 0.9 scale are
        /// applied again on every show.
        /// </summary>
        async  void ShowEquip()
        {
            if (_equipIcon == null)
            {
                _equipIcon = await UIEquipIcon.AddToParent(_icon);
            }
            _equipIcon.SetClickHandler(new UnityAction(OnItemClick));
            _equipIcon.Show(_equipData);
            _equipIcon.RectTransform.localScale = Vector3.one * 0.9f;
            UpdateView();
        }
        /// <summary>
        /// The optional event parameter lets this method serve directly as the model event
        /// listener.
        /// </summary>
        void UpdateView(BaseEvent a = null)
        {
            // The weapon mark is updated before the null check, so it is set even when no
            // equipment is assigned.
            _isWeapon.SetActive(DataModelBase<WeaponsModel>.Instance.IsWeaponEquip(_equipData));
            if (_equipData == null)
            {
                _lock.gameObject.SetActive(false);
                _select.gameObject.SetActive(false);
                return;
            }
            var status = DataModelBase<WeaponsModel>.Instance.GetFuseType(_equipData);
            // The red dot is cleared first and turned back on only for idle items, so it never
            // outlasts a state change.
            _equipIcon.SetRedDot(false);
            switch (status)
            {
                // Idle shows no overlay and may show the red dot. Wait shows nothing at all, Other
                // shows the lock, and Check shows the selection mark.
                case Equipment.FuseType.Idle:
                    _lock.gameObject.SetActive(false);
                    _select.gameObject.SetActive(false);
                    _equipIcon.SetRedDot(DataModelBase<WeaponsModel>.Instance.CheckFuseRedDot(_equipData));
                    break;
                case Equipment.FuseType.Wait:
                    _lock.gameObject.SetActive(false);
                    _select.gameObject.SetActive(false);
                    break;
                case Equipment.FuseType.Other:
                    _lock.gameObject.SetActive(true);
                    _select.gameObject.SetActive(false);
                    break;
                case Equipment.FuseType.Check:
                    _lock.gameObject.SetActive(false);
                    _select.gameObject.SetActive(true);
                    break;
            }
        }
        
    }

}
