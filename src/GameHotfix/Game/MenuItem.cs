/*
 * Represents one menu tab. Construction wires its button to OnClick and records its icon, its text
 * and the icon's starting scale. OnClick makes this item current, collapses every other item and
 * expands this one, then fires Menu.OnItemChange and the red-dot events. Hide and Show switch the
 * button width between 200 and 280, reset or raise the icon, toggle the label, and hide or show
 * the linked view.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class MenuItem
    {
        public MenuType MenuType;
        
        private readonly Button _click;
        private readonly RectTransform _rectTransform;
        private readonly UIBaseView _view;
        private readonly Transform _icon;
        private readonly Transform _text;
        private readonly Vector3 _scale;

        public MenuItem(MenuType menuType, UIBaseView view, Button click)
        {
            MenuType = menuType;
            _view = view;
            _click = click;
            // The button needs children named Icon and Text; _scale is read from Icon here, so a
            // missing Icon child fails in this constructor.
            _rectTransform = click.transform.GetComponent<RectTransform>();
            _click.Click(OnClick);
            _icon = click.transform.Find("Icon");
            _text = click.transform.Find("Text");
            _scale = _icon.localScale;
        }

        public void OnClick()
        {
            // Clicking the current tab again does nothing, except for Home, which reruns the full
            // show path each time.
            if (MenuType != MenuType.Home && Menu.CurItem == this)
            {
                return;
            }
            Menu.CurItem = this;
            
            foreach (var item in Menu.Items)
            {
                if (item != this)
                {
                    item.Hide();
                    continue;
                }

                // These analytics run only for the clicked item inside the loop, so they fire once
                // per click.
                if (MenuType == MenuType.Shop)
                {
                    DataModelBase<AnalyticsModel>.Instance.TrackOpenShop("Menu");
                }
                DataModelBase<AnalyticsModel>.Instance.TrackHomeBtnClick(MenuType.ToString());
                item.Show();
            }
            Menu.OnItemChange?.Invoke();

            //红点更新
            DataModelBase<PlayerModel>.Instance.DispatchEvent("RED_DOT_EQUIP");
            DataModelBase<MapModel>.Instance.DispatchEvent("IdleRedPointChange");
            DataModelBase<PlayerModel>.Instance.DispatchEvent("RED_DOT_TALENT");
            DataModelBase<PlayerModel>.Instance.DispatchEvent("RED_DOT_ActiveSkill");
            DataModelBase<MapModel>.Instance.DispatchEvent("OnBoxRedPointChange");
        }

        private void Hide()
        {
            _rectTransform.sizeDelta = new Vector2(200, 146);
            
            _icon.localScale = _scale;
            _icon.localPosition = Vector3.zero;
            _text.gameObject.SetActive(false);
            
            _view?.Hide();
        }

        private async void Show()
        {
            _rectTransform.sizeDelta = new Vector2(280, 146);

            // Waits one frame after the width change before the cursor tween reads this button's
            // localPosition.
            await UniTask.DelayFrame(1, PlayerLoopTiming.Update);
            // Menu.Cursor must be assigned before any item is shown.
            Menu.Cursor.DOLocalMove(_rectTransform.localPosition, 0.2f);

            _text.gameObject.SetActive(true);
            _icon.DOScale(_scale * 1.1f, 0.1f);
            _icon.DOLocalMoveY(30, 0.1f);
            
            _view?.Show();
        }

        /// <summary>
        /// Re-shows the view only when its display object is active; inactive views stay hidden.
        /// </summary>
        public void Refresh()
        {
            if (!_view.DisplayObject.activeSelf)
            {
                return;
            }
            
            _view.Show();
        }
    }
}
