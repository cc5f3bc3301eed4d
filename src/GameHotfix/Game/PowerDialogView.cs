/*
 * Power refill dialog with two sources: an exchange limited by PlayerModel's exchange count, and a
 * rewarded ad limited by its ad count. Refresh writes both remaining counts, grays each button
 * whose count is zero, shows the cost and amounts from ConstantConfig, and hides the hero through
 * WeaponsModel. Dispose shows the hero again. Each completed action closes the dialog.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class PowerDialogView : AlertDialogView
    {
        private Button _btnClose;
        private Text _exchangeTime;
        private Button _btnExchange;
        private Text _exchangeCost;
        private Text _exchangeCountText;
        private Text _adsTimes;
        private Button _btnAds;
        private Text _adsCountText;

        public PowerDialogView() : base(UIConfig.uiPowerDialog)
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("btnClose");
            _exchangeTime = Find<Text>("exchange/exchangeTime");
            _btnExchange = Find<Button>("exchange/btnExchange");
            _exchangeCost = Find<Text>("exchange/btnExchange/exchangeCost");
            _exchangeCountText = Find<Text>("exchange/exchangeCountText");
            _adsTimes = Find<Text>("ads/adsTimes");
            _btnAds = Find<Button>("ads/btnAds");
            _adsCountText = Find<Text>("ads/adsCountText");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, CloseAlert);
            ListenButton(_btnExchange, OnExchangeClick);
            ListenButton(_btnAds, OnAdsClick);
        }

        /// <summary>
        /// The count is checked again on click. At zero the click does nothing and the dialog stays
        /// open.
        /// </summary>
        private void OnExchangeClick()
        {
            var times = PlayerModel.GetExchangePowerTimes();
            if (times > 0)
            {
                PlayerModel.ExchangePower();
                CloseAlert();
            }
        }
        
        private void OnAdsClick()
        {
            var times = PlayerModel.GetAdsPowerTimes();
            if (times > 0)
            {
                // The power is only claimed, and the dialog only closed, inside the callback
                // handed to ShowRewardAds. The two strings are passed along with it.
                ADSModel.ShowRewardAds(()=>
                {
                    PlayerModel.ClaimAdsPower();
                    CloseAlert();
                },"PowerADS","Power");
            }
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            var exchangeTimes =PlayerModel.GetExchangePowerTimes();
            _exchangeTime.text = LocationManager.FormatLanguage(1065, exchangeTimes);
            _btnExchange.gameObject.SetGray(exchangeTimes==0);
            
            // Config 1021 and 1023 are shown with an X prefix beside their buttons, and config
            // 1020 as the exchange cost.
            _exchangeCountText.text = "X" + ConstantConfig.Get(1021).Value;
            var adsTimes = PlayerModel.GetAdsPowerTimes();
            _adsTimes.text = LocationManager.FormatLanguage(1065, adsTimes);
            _btnAds.gameObject.SetGray(adsTimes==0);
            
            _exchangeCost.text = ConstantConfig.Get(1020).Value.ToString( );
            _adsCountText.text = "X" + ConstantConfig.Get(1023).Value;

            // Paired with the SetHeroVisible(true) call in Dispose.
            WeaponsModel.Instance.SetHeroVisible(false);
        }

        public override void Dispose()
        {
            base.Dispose();
            WeaponsModel.Instance.SetHeroVisible(true);
        }
    }
}
