/*
 * Revive prompt shown during battle with a ten-tick countdown; when it runs out, the battle is
 * forced to fail and the dialog closes. Refresh sets the buttons from config limits and
 * BattleManager's revive counts, then restarts the countdown timer. The diamond and ad buttons
 * revive through BattleManager.ReLive, and the close button forces failure. Each of these paths,
 * and the timeout, deletes the timer.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class RecoverDialogView:AlertDialogView
    {
        private Button _btnClose;
        private Button _btnAds;
        private Button _btnDiamond;
        private Text _costText;
        private Text _deadlineText;
        uint timerKey;
        /// <summary>
        /// Set when the countdown expires, so an ad callback that arrives later does not revive a
        /// battle that has already failed.
        /// </summary>
        bool _timedOut;
        public RecoverDialogView() : base(UIConfig.uiRecoverDialog)
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("bg/top/btnClose");
            _btnAds = Find<Button>("btnAds");
            _btnDiamond = Find<Button>("btnDiamond");
            _costText = Find<Text>("btnDiamond/costText");
            _deadlineText = Find<Text>("deadlineText");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, OnBtnCloseClick);
            ListenButton(_btnDiamond, OnBtnDiamondClick);
            ListenButton(_btnAds, OnBtnADClic);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            SetBtn();
            var deadline = 10;
            _timedOut = false;
            // Removes any timer left over from an earlier Refresh before starting a new one.
            TimerHeap.DelTimer(timerKey);
            // The lambda captures the local deadline. The first tick runs at once and shows 10,
            // then 9, and so on. On the tick where deadline is 0, the battle fails and the dialog
            // closes, and the text is still set to 0 on that tick.
            timerKey = TimerHeap.AddTimer(0, 1000, () =>
            {
                if (deadline <= 0)
                {
                    TimerHeap.DelTimer(timerKey);
                    _timedOut = true;
                    BattleManager.Instance.ForceGameFailed();
                    CloseAlert();
                }

                _deadlineText.text = deadline.ToString();
                deadline--;
            });
        }

        private void SetBtn()
        {
            // An option is grayed and disabled once its used count reaches the config limit. For
            // example, with a limit of 2 and 2 ad revives used, 2 <= 2 grays the ad button and 2 >
            // 2 makes it non-interactable.
            var adCount=ConstantConfig.Get(1029).Value;
            _btnAds.gameObject.SetGray(adCount<=  BattleManager.Instance.useADRelivedCount);
            _btnAds.interactable = adCount >BattleManager.Instance.useADRelivedCount;
            
            var deadReviseCost=ConstantConfig.Get(1028).Value;
            var deadRevivalInsideCount=ConstantConfig.Get(1030).Value;
            _costText.text = deadReviseCost+"";
            _btnDiamond.gameObject.SetGray(deadRevivalInsideCount<=  BattleManager.Instance.useDiaRelivedCount);
            _btnDiamond.interactable =  deadRevivalInsideCount >BattleManager.Instance.useDiaRelivedCount;
        }

        private void OnBtnCloseClick()
        {
            BattleManager.Instance.ForceGameFailed();
            TimerHeap.DelTimer(timerKey);
            CloseAlert();
        }

        private void OnBtnDiamondClick()
        {
            // The argument is true here and false in the ad path, telling ReLive which kind of
            // revive was used.
            BattleManager.Instance.ReLive(true);
            TimerHeap.DelTimer(timerKey);
            AnalyticsModel.Instance.TrakLevelRevive("Diamond");
            CloseAlert();
        }
        
        private void OnBtnADClic()
        {
            ADSModel.ShowRewardAds(()=>
            {
                // The ad may finish after the countdown has already failed the battle; in that
                // case the reward is ignored.
                if (_timedOut) return;
                BattleManager.Instance.ReLive(false);
                TimerHeap.DelTimer(timerKey);
                AnalyticsModel.Instance.TrakLevelRevive("Ads");
                CloseAlert();
            },"AdRevivw","Revive");
        }
    }
}
