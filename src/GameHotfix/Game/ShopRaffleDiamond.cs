/*
 * Runs the high-tier raffle panel. A draw is paid for with one item 209006 if the player holds
 * any, or else with config 1002's amount of item 209003. A draw can also be free after a rewarded
 * ad. UpdateView lays out the buttons from the ad cooldown and starts a countdown timer while the
 * cooldown is running. The timer, the "SHOP_KEYGLOF_CHANGE" event and every draw all lead back to
 * UpdateView.
 */
using GameInit.Framework;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class ShopRaffleDiamond : UIBaseView
    {
        private Text _nameText;
        private Button _buyBtn;
        private Image _icon;
        private Text _costText;
        private Button _adsBtn;
        private Button _btnInfo;
        private Text _hitText;
        private Text _freeTime;
        private Text _des;

        /// <summary>
        /// Key of the running TimerHeap countdown. A value of 0 means no timer is running, and
        /// CancelTimer relies on that.
        /// </summary>
        private uint _timerKey;
        
        protected override void ParseComponent()
        {
            _nameText = Find<Text>("bg/nameText");
            _buyBtn = Find<Button>("buyBtn");
            _icon = Find<Image>("buyBtn/icon");
            _costText = Find<Text>("buyBtn/costText");
            _adsBtn = Find<Button>("adsBtn");
            _btnInfo = Find<Button>("btnInfo");
            _hitText = Find<Text>("hitText");
            _freeTime = Find<Text>("freeTime");
            _des = Find<Text>("des");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_buyBtn, OnBuyClick);
            ListenButton(_adsBtn, OnAdsBtnClick);
            ListenButton(_btnInfo, () => DialogManager.ShowRaffleInfoDialog(ShopRaffleType.High));
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            ShopModel.Instance.AddEventListener("SHOP_KEYGLOF_CHANGE", KeyGlodChange);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            ShopModel.Instance.RemoveEventListener("SHOP_KEYGLOF_CHANGE", KeyGlodChange);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            UpdateView();
        }
        
        private void KeyGlodChange(BaseEvent e)
        {
            UpdateView();
        }

        private void StartTimer()
        {
            // Cancels any earlier timer first, so repeated UpdateView calls never leave two
            // countdowns writing to _freeTime.
            CancelTimer();
            _timerKey = TimerHeap.AddTimer(0, 1000, () =>
            {
                int seconds = ShopModel.Instance.GetRaffleAdsTime(ShopRaffleType.High);
                _freeTime.SetLanguageID(1034 , DateUtils.GetTimeFormat(seconds, 3));
                // When the cooldown ends, the timer stops itself and UpdateView runs again, which
                // now shows the ads button instead of restarting the timer.
                if (seconds <= 0)
                {
                    CancelTimer();
                    UpdateView();
                }
            });
        }
        
        private async void UpdateView()
        {
            _costText.text = ConstantConfig.Get(1002).Value.ToString();
            // Shows config 1006 minus the high draws already made. For example, 10 - 3 gives 7 in
            // language string 1036.
            _hitText.text = LocationManager.FormatLanguage(1036, ConstantConfig.Get(1006).Value- LocalDataManager.ShopBuyData.highDrawTimes);
            int time = ShopModel.Instance.GetRaffleAdsTime(ShopRaffleType.High);
            _adsBtn.gameObject.SetActive(time <= 0);
            _freeTime.gameObject.SetActive(time > 0);
            // With the ad ready, the buy button moves to x 55.5 to make room for the ads button.
            // Otherwise it is centred at x 0 and the countdown runs.
            if (time <= 0)
            {
                _adsBtn.gameObject.SetActive(true);
                _buyBtn.transform.localPosition = new Vector3(55.5f, -265.5f, 0);
            }
            else
            {
                _buyBtn.transform.localPosition = new Vector3(0, -265.5f, 0);
                StartTimer();
            }

            int keyNum = ItemModel.GetItemNum(209006);
            bool goldKeyEnough = keyNum > 0;
            // This overwrites the cost set at the top. Holding 4 of item 209006 shows "1/4", and
            // holding none shows the config 1002 price.
            _costText.text = goldKeyEnough
                ? "1/" + keyNum
                : ConstantConfig.Get(1002).Value.ToString();
            int itemId = goldKeyEnough ? 209006 : 209003;
            // The icon matches the item that OnBuyClick will spend, which is item 209006 when any
            // is held and otherwise item 209003.
            _icon.sprite =
                await GameInit.Framework.Singleton<SpriteAtlasMgr>.Instance.LoadSprite("Icons", ItemConfig.Get(itemId).Icon);
            _icon.SetNativeSize();
            _icon.transform.localScale = Vector3.one * 0.65f;
            PlayerModel.Instance.DispatchEvent("RED_DOT_SHOP");
        }

        
        private void OnAdsBtnClick()
        {
            ADSModel.ShowRewardAds(() =>
            {
                // The ad time is stored and saved before the draw, so the cooldown that UpdateView
                // reads inside DrawHigh has already started.
                LocalDataManager.ShopBuyData.adsHighTime = DateUtils.GetSeconds();
                LocalDataManager.ShopBuyData.Save();
                DrawHigh("Box", "Ads");
                PlayerModel.Instance.DispatchEvent("RED_DOT_SHOP");
            }, "Box","Shop");
        }

        private void DrawHigh(string placement, string receiveType)
        {

            string rewards = ShopModel.GetRaffleRewards(ShopRaffleType.High);
            // During the GoldKeyDraw guide, the rolled reward is replaced by one of three fixed
            // ids with count 1. Random.Range(0, 3) on ints excludes 3, so the index is 0, 1 or 2.
            if(GuideModel.Instance.GetCurrentGuide() == GuideId.GoldKeyDraw)
            {
                int a = Random.Range(0, 3);
                List<int> list = new List<int>();
                list.Add(101001);
                list.Add(101051);
                list.Add(101351);
                int pId = list[a];
                rewards = pId.ToString() + "|1";
            }
            
            // The reward string is granted, shown in the dialog and tracked unchanged, so all
            // three see the same "id|count" text.
            ItemModel.Instance.Add(placement, rewards);
            DialogManager.ShowRewardsDialog(rewards, "box02");
            AnalyticsModel.Instance.TrackReceiveBox(receiveType, rewards);
            UpdateView();
        }

        private void OnBuyClick()
        {
            // Spends one item 209006 when any is held. Only otherwise does it check for and spend
            // the item 209003 price. If neither is enough, it shows tip 1017 and does not draw.
            if (ItemModel.CheckItemEnough(209006, 1))
            {
                ItemModel.Instance.Cost(209006, 1, "Box");
                DrawHigh("Box", "Key");
            }
            else
            {
                int needCost = ConstantConfig.Get(1002).Value;
                if (ItemModel.CheckItemEnough(209003, needCost))
                {
                    ItemModel.Instance.Cost(209003, needCost, "Box");
                    DrawHigh("Box", "Diamond");
                }
                else
                {
                    UITipView.AddTips(1017);
                }
            }
        }
        
        public override void Dispose()
        {
            base.Dispose();
            // Stops the countdown so its callback no longer touches this view after disposal.
            CancelTimer();
        }
        
        private void CancelTimer()
        {
            if (_timerKey != 0)
            {
                TimerHeap.DelTimer(_timerKey);
                _timerKey = 0;
            }
        }
    }
}
