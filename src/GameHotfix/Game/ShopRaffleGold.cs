/*
 * Runs the low-tier raffle panel. A draw costs config 1001's amount of item 209003, or is free
 * once per ad cooldown after a rewarded ad. UpdateView places the buttons from the remaining
 * cooldown, and a TimerHeap countdown shows that time. Each draw, and the end of the countdown,
 * lead back to UpdateView.
 */
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class ShopRaffleGold : UIBaseView
    {
        private Button _buyBtn;
        private GameObject _gold;
        private Text _costText;
        private Button _adsBtn;
        private Text _nameText;
        private Button _btnInfo;
        private Text _hitText;
        private Text _freeTime;
        private Text _des;

        /// <summary>
        /// Key of the running countdown. A value of 0 means none, which CancelTimer checks before
        /// deleting.
        /// </summary>
        private uint _timerKey;
        
        protected override void ParseComponent()
        {
            _buyBtn = Find<Button>("buyBtn");
            _gold = Find("buyBtn/gold");
            _costText = Find<Text>("buyBtn/costText");
            _adsBtn = Find<Button>("adsBtn");
            _nameText = Find<Text>("name/nameText");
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
            ListenButton(_btnInfo, () => DialogManager.ShowRaffleInfoDialog(ShopRaffleType.Low));
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            UpdateView();
        }
        
        private void StartTimer()
        {
            // Clears the previous timer so only one countdown runs per panel.
            CancelTimer();
            _timerKey = TimerHeap.AddTimer(0, 1000, () =>
            {
                int seconds = ShopModel.Instance.GetRaffleAdsTime(ShopRaffleType.Low);
                // The countdown label's visibility is set on every tick, because UpdateView itself
                // never toggles _freeTime.
                _freeTime.gameObject.SetActive(seconds > 0);
                _freeTime.SetLanguageID(1034 , DateUtils.GetTimeFormat(seconds, 3));
                if (seconds <= 0)
                {
                    CancelTimer();
                    UpdateView();
                }
            });
        }
        
        private void CancelTimer()
        {
            if (_timerKey != 0)
            {
                TimerHeap.DelTimer(_timerKey);
                _timerKey = 0;
            }
        }
        
        /// <summary>
        /// Unlike the high-tier panel, this starts the timer on every call, whether or not the
        /// cooldown is running.
        /// </summary>
        private void UpdateView()
        {
            _costText.text = ConstantConfig.Get(1001).Value.ToString();
            int time = ShopModel.Instance.GetRaffleAdsTime(ShopRaffleType.Low);
            _adsBtn.gameObject.SetActive(time <= 0);
            // Shows config 1005 minus the low draws already made, formatted with language string
            // 1033.
            _hitText.text = LocationManager.FormatLanguage(1033, ConstantConfig.Get(1005).Value- LocalDataManager.ShopBuyData.lowDrawTimes);
            // With the ad ready, the buy button shifts to x 55.5 beside the ads button. Otherwise
            // it is centred at x 0.
            if (time <= 0)
            {
                _adsBtn.gameObject.SetActive(true);
                _buyBtn.transform.localPosition = new Vector3(55.5f, -265.5f, 0);
            }
            else
            {
                _buyBtn.transform.localPosition = new Vector3(0, -265.5f, 0);
            }
            StartTimer(); 
            PlayerModel.Instance.DispatchEvent("RED_DOT_SHOP");
        }

        private void OnAdsBtnClick()
        {
            ADSModel.ShowRewardAds(() =>
            {
                // Stores a day count from DateUtils.GetDays(), where the high-tier panel stores
                // seconds. It is saved before the draw so the refreshed view already sees the
                // cooldown.
                LocalDataManager.ShopBuyData.adsLowDay = DateUtils.GetDays();
                LocalDataManager.ShopBuyData.Save();
                DrawLow("Box", "Ads");
                PlayerModel.Instance.DispatchEvent("RED_DOT_SHOP");
            }, "ADSLowDraw", "Shop");
        }

        private void DrawLow(string placement, string receiveType)
        {
            string rewards = ShopModel.GetRaffleRewards(ShopRaffleType.Low);
            ItemModel.Instance.Add(placement, rewards);
            DialogManager.ShowRewardsDialog(rewards, "box01");
            AnalyticsModel.Instance.TrackReceiveBox(receiveType, rewards);
            UpdateView();
        }
        
        private void OnBuyClick()
        {
            int needCost = ConstantConfig.Get(1001).Value;
            // Spends only when enough is held. Otherwise it shows tip 1017 and does not draw.
            if (ItemModel.CheckItemEnough(209003, needCost))
            {
                ItemModel.Instance.Cost(209003, needCost, "Box");
                DrawLow("Box", "Diamond");
            }
            else
            {
                UITipView.AddTips(1017);
            }
        }
        
        public override void Dispose()
        {
            base.Dispose();
            // Stops the countdown after base disposal so the callback cannot update a disposed
            // view.
            CancelTimer();
        }
    }
}
