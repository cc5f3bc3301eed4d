/*
 * Shows a top-layer status bar with level, experience, power, diamonds, gold and talent skill
 * points. Refresh sets the values in full, then ItemModel "ItemChange" events and a repeating
 * TimerHeap callback keep them current; the callback redraws power and its regeneration countdown.
 * PlayerModel events toggle the whole bar and swap the power block for the skill point block. On
 * its first Refresh the window stays inactive until a delayed timer callback reactivates it.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class UITopViewWindow : UIWindowBase
    {
        private RectTransform _top;
        private Image _expBar;
        private Text _levelNum;

        private GameObject _power;
        private RectTransform _powerIcon;
        private GameObject _powerTime;
        private Text _powerTimeText;
        private Text _powerNumText;
        private Button _addPowerBtn;

        private RectTransform _diamondIcon;
        private Text _diamondNumText;
        private Button _addDiamondBtn;

        private RectTransform _goldIcon;
        private Text _goldNumText;
        private Button _addGoldBtn;

        private GameObject _skillpoint;
        private RectTransform _skillPointIcon;
        private Text _skillPointNumText;
        private Button _addskillPointBtn;
        
        /// <summary>
        /// Stays true only until the first Refresh runs, so the delayed reveal happens once per
        /// instance.
        /// </summary>
        private bool _isCreate = true;

        public UITopViewWindow()
        {
            _uiName = "uiTopView";
        }

        protected override void ParseComponent()
        {
            _top = Find<RectTransform>("top");
            _expBar = Find<Image>("top/level/_/expBar");
            _levelNum = Find<Text>("top/level/levelNum");

            _power = Find("top/power");
            _powerIcon = Find<RectTransform>("top/power/icon/PowerIcon");
            _powerTime = Find("top/power/icon/powerTime");
            _powerTimeText = Find<Text>("top/power/icon/powerTime/powerTimeText");
            _powerNumText = Find<Text>("top/power/powerNumText");
            _addPowerBtn = Find<Button>("top/power/addPowerBtn");

            _diamondIcon = Find<RectTransform>("top/diamond/diamondIcon");
            _diamondNumText = Find<Text>("top/diamond/diamondNumText");
            _addDiamondBtn = Find<Button>("top/diamond/addDiamondBtn");

            _goldIcon = Find<RectTransform>("top/gold/goldIcon");
            _goldNumText = Find<Text>("top/gold/goldNumText");
            _addGoldBtn = Find<Button>("top/gold/addGoldBtn");

            _skillpoint = Find("top/skillpoint");
            _skillPointIcon = Find<RectTransform>("top/skillpoint/skillPointIcon");
            _skillPointNumText = Find<Text>("top/skillpoint/skillPointNumText");
            _addskillPointBtn = Find<Button>("top/skillpoint/addskillPointBtn");
        }

        protected override void InitWindowParam()
        {
            WindowId = 3;
            Layer = WindowLayer.Top;
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // The power timer starts once, during component setup, not on each Refresh; UpdateView
            // never sets the power text, so this timer is what fills it.
            StartPowerTimer();
            ListenButton(_addGoldBtn, () => { GoToShop("Gold"); });
            ListenButton(_addDiamondBtn, () => { GoToShop("Diamond"); });

            // The add-power button opens the power dialog directly, while the gold and diamond
            // buttons switch to the shop.
            ListenButton(_addPowerBtn, DialogManager.ShowPowerDialog);
            _top.AdapterFullScreen();
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            // These names and handlers must match UnRegisterEvent exactly, or removal will not
            // detach them.
            ItemModel.Instance.AddEventListener("ItemChange", UpdateItem);
            PlayerModel.Instance.AddEventListener("topViewChange", OnTopViewChange);
            PlayerModel.Instance.AddEventListener("SHOW_SAKILL_POINT", ShowSkillPoint);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            ItemModel.Instance.RemoveEventListener("ItemChange", UpdateItem);
            PlayerModel.Instance.RemoveEventListener("topViewChange", OnTopViewChange);
            PlayerModel.Instance.RemoveEventListener("SHOW_SAKILL_POINT", ShowSkillPoint);
        }

        private void OnTopViewChange(BaseEvent evt)
        {
            // EventObj must be a boxed bool; any other payload throws on the unbox.
            _top.gameObject.SetActive((bool)evt.EventObj);
        }

        private void ShowSkillPoint(BaseEvent evt)
        {
            // The power and skill point blocks are mutually exclusive: true shows skill points and
            // hides power, and false does the reverse.
            _skillpoint.SetActive((bool)evt.EventObj);
            _power.SetActive(!(bool)evt.EventObj);
        }

        /// <summary>
        /// placement tags the analytics event with the button that opened the shop, "Gold" or
        /// "Diamond".
        /// </summary>
        private static void GoToShop(string placement)
        {
            PlayerModel.Instance.ChangeMainMenu(MenuType.Shop);
            AnalyticsModel.Instance.TrackOpenShop(placement);
        }

        private void StartPowerTimer()
        {
            TimerHeap.AddTimer(0, 1000, () =>
            {
                int pNum = PlayerModel.GetPowerNum();
                _powerNumText.text = pNum.ToString();
                // At or above RecMaxPower there is no regeneration countdown, so the countdown
                // text is cleared and its holder hidden.
                if (pNum >= PlayerModel.RecMaxPower)
                {
                    _powerTimeText.text = string.Empty;
                    _powerTime.SetActive(false);
                    return;
                }

                _powerTime.SetActive(true);
                // The next power time is truncated to an int before formatting, so any fraction is
                // dropped.
                double powerTime = PlayerModel.GetNextPowerTime();
                _powerTimeText.text = DateUtils.GetTimeFormat((int)powerTime, 2);
            });
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Only the first Refresh hides the display object and schedules a timer callback to
            // reactivate it; later refreshes skip this.
            if (_isCreate)
            {
                DisplayObject.SetActive(false);
                TimerHeap.AddTimer(1000, 0, () =>
                {
                    DisplayObject.gameObject.SetActive(true);
                });
                _isCreate = false;
            }
            UpdateView();
        }

        private void UpdateView()
        {
            // Re-enables the bar even if a topViewChange event hid it earlier.
            _top.gameObject.SetActive(true);

            _goldNumText.text = ItemModel.GetItemNum(ItemID.Gold).ToString();
            _diamondNumText.text = ItemModel.GetItemNum(ItemID.Diamond).ToString();
            _levelNum.text = PlayerModel.GetLevel().ToString();
            _expBar.fillAmount = PlayerModel.GetExpProgress();
            _skillPointNumText.text = ItemModel.GetItemNum(ItemID.TalentSkill).ToString();
        }

        private void UpdateItem(BaseEvent evt)
        {
            ItemData data = (ItemData)evt.EventObj;
            // Gold and diamond animate toward data.Count, while power and talent points are
            // re-read from the models instead of using data.Count; other item ids are ignored.
            switch (data.ConfigID)
            {
                case ItemID.Gold: _goldNumText.TweenTextNum(data.Count); break;
                case ItemID.Diamond: _diamondNumText.TweenTextNum(data.Count); break;
                case ItemID.Power: _powerNumText.text = PlayerModel.GetPowerNum().ToString(); break;
                // An experience change refreshes both the level text and the bar fill from
                // PlayerModel.
                case ItemID.Exp:
                    _levelNum.text = PlayerModel.GetLevel().ToString();
                    _expBar.fillAmount = PlayerModel.GetExpProgress();
                    break;
                case ItemID.TalentSkill: _skillPointNumText.text = ItemModel.GetItemNum(ItemID.TalentSkill).ToString(); break;
            }
        }
    }
}
