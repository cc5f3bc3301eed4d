/*
 * Pause dialog used during battle: opening it pauses the battle and closing it resumes play. Close
 * and Continue both record a "Continue" pause-close and dismiss the dialog, while Return records
 * "Return" plus a map-quit event and then loads the home stage.
 */
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class ReturnDialogView: AlertDialogView
    {
        private Button _btnClose;
        private Button _btnContinue;
        private Button _btnReturn;
        public ReturnDialogView() : base("uiReturnDialog")
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("bg/top/btnClose");
            _btnContinue = Find<Button>("btnContinue");
            _btnReturn = Find<Button>("btnReturn");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, Close);
            ListenButton(_btnContinue, Close);
            ListenButton(_btnReturn, OnReturnClick);
        }

        private async void OnReturnClick()
        {
            // The alert is closed first, so OnAlertClose unpauses the battle before the stage
            // switch starts.
            CloseAlert();
            DataModelBase<AnalyticsModel>.Instance.TrackPauseClose("Return");
            // The quit event gets the battle level plus one, e.g. level 4 is reported as 5.
            DataModelBase<AnalyticsModel>.Instance.TrackMapQuit(Singleton<MonsterCreatorMgr>.Instance.GetBattleLevel() + 1);
            await Singleton<StageManager>.Instance.EnterStage(StageType.HomeStage);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Paused on each refresh and released in OnAlertClose.
            Singleton<BattleManager>.Instance.GamePause(true);
        }

        protected override void OnAlertClose(AlertDialogView view)
        {
            base.OnAlertClose(view);
            Singleton<BattleManager>.Instance.GamePause(false);
        }

        void Close()
        {
            DataModelBase<AnalyticsModel>.Instance.TrackPauseClose("Continue");
            CloseAlert();
        }
    }
}
