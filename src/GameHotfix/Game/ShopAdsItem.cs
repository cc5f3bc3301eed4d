/*
 * Displays one advert good: its reward count, and either a buy button or a cooldown countdown,
 * chosen from ShopModel.GetShopAdsTime for the good's ID. Refresh stores the ShopGoodsDef passed
 * as the first argument and redraws. While the good is cooling down, a timer reads the remaining
 * time, writes it into the countdown text and redraws once it reaches zero. Clicking buy plays a
 * reward ad and calls GetAdsHero only from the ad's completion callback.
 */
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class ShopAdsItem : UIBaseView
    {
        private Button _buyBtn;
        private Image _icon;
        private Text _rewardsNum;
        private GameObject _cdNode;
        private Text _cdTime;
        
        private ShopGoodsDef _shopGoodsCfg;
        private uint _timer;

        protected override void ParseComponent()
        {
            _buyBtn = Find<Button>("buyBtn");
            _icon = Find<Image>("icon");
            _rewardsNum = Find<Text>("Image/rewardsNum");
            _cdNode = Find("cdNode");
            _cdTime = Find<Text>("cdNode/cdTime");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_buyBtn, OnBuyClick);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // The parent view passes one entry of ShopModel.GetShopAds through Show, which arrives
            // here as arg[0].
            _shopGoodsCfg = (ShopGoodsDef)arg[0];
            UpdateView();
        }

        private async void UpdateView()
        {
            if (_shopGoodsCfg != null)
            {
                _rewardsNum.text = "X" + GetRewardsNum(_shopGoodsCfg.Rewards);
                _icon.SetNativeSize();

                // A remaining time above zero means the good is on cooldown, so the buy button and
                // the countdown node are never active together.
                var inCd = DataModelBase<ShopModel>.Instance.GetShopAdsTime(_shopGoodsCfg.ID) > 0;
                _buyBtn.gameObject.SetActive(!inCd);
                _cdNode.SetActive(inCd);

                if (inCd)
                {
                    StartTimer();
                }
            }
        }

        private void StartTimer()
        {
            // The zero check keeps a single timer per item even if UpdateView runs several times
            // during one cooldown.
            if (_timer == 0)
            {
                _timer = TimerHeap.AddTimer(0, 1000, () =>
                {
                    if (_cdNode.activeSelf && _shopGoodsCfg != null)
                    {
                        var remTime = DataModelBase<ShopModel>.Instance.GetShopAdsTime(_shopGoodsCfg.ID);
                        _cdTime.text = DateUtils.GetTimeFormat(remTime, 3);
                        // At zero, UpdateView switches back to the buy button without starting a
                        // timer, then the timer is deleted and its key reset so a later cooldown
                        // can register a new one.
                        if (remTime <= 0)
                        {
                            UpdateView();
                            TimerHeap.DelTimer(_timer);
                            _timer = 0;
                        }
                    }
                });
            }
        }

        private int GetRewardsNum(string rewards)
        {
            var rewardsCfg = ItemModel.GetRewards(rewards);
            return rewardsCfg.Count > 0 ? rewardsCfg[0].Count : 0;
        }

        private void OnBuyClick()
        {
            if (_shopGoodsCfg != null)
            {
                ADSModel.ShowRewardAds(() =>
                {
                    DataModelBase<ShopModel>.Instance.GetAdsHero(_shopGoodsCfg);
                }, "ShopAdsDaily", "Shop");
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            TimerHeap.DelTimer(_timer);
        }
    }
}
