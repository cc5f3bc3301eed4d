/*
 * Shows idle rewards. A one-second timer refreshes the elapsed idle time and the countdown on the
 * claim button, while UpdateView rebuilds the per-hour gold and exp texts and the reward icon list
 * from PlayerModel. Refresh starts that timer and draws the view; Dispose deletes the timer and
 * disposes the icons. Listeners on PlayerModel tie the dialog to claims: a ClaimIdleRewards event
 * closes it, and a ClaimIdleSweepRewards event redraws it. Both action buttons dispatch
 * IdleRedPointChange on MapModel after acting, whether or not anything was claimed or opened.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class IdleDialogView:AlertDialogView
    {
        private Button _btnClose;
        private Text _idleTime;
        private Text _goldText;
        private Text _expText;
        private RectTransform _rewards;
        private Button _btnQuick;
        private Button _btnClaim;
        private Text _claimText;
        /// <summary>
        /// Key returned by TimerHeap.AddTimer in Refresh; Dispose passes it to DelTimer to stop the
        /// per-second idle time updates.
        /// </summary>
        private uint _timerKey;

        public IdleDialogView() : base(UIConfig.uiIdleDialog)
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("bg/top/btnClose");
            _idleTime = Find<Text>("bg/time/idleTime");
            _goldText = Find<Text>("bg/gold/goldText");
            _expText = Find<Text>("bg/exp/expText");
            _rewards = Find<RectTransform>("bg/icons/rewards");
            _btnQuick = Find<Button>("bg/btnQuick");
            _btnClaim = Find<Button>("bg/btnClaim");
            _claimText = Find<Text>("bg/btnClaim/claimText");
        }

        protected override bool Stack()
        {
            return false;
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, CloseAlert);
            
            ListenButton(_btnClaim,OnClaimClick);
            ListenButton(_btnQuick,OnQuickClick);
        }

        private void OnClaimClick()
        {
            // A claim is only requested when there is at least one reward, but the red point event
            // below is dispatched either way.
            var rewardsItems = PlayerModel.GetIdleRewards();
            
            if (rewardsItems.Count>0)
            {
                PlayerModel.Instance.ClaimIdleRewards();
            }
            MapModel.Instance.DispatchEvent(EventName.IdleRedPointChange);
        }
        private void OnQuickClick()
        {
            // Opens the sweep dialog only when sweeps remain or an ad sweep is allowed, the same
            // condition under which UpdateView leaves the quick button ungrayed.
            if (PlayerModel.Instance.GetSweepRest()>0||PlayerModel.CheckAdsSweep())
            {
                DialogManager.ShowIdleSweepDialog();
            }
            MapModel.Instance.DispatchEvent(EventName.IdleRedPointChange);
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            PlayerModel.Instance.AddEventListener(EventName.ClaimIdleRewards,OnClaimIdleRewards);
            PlayerModel.Instance.AddEventListener(EventName.ClaimIdleSweepRewards,UpdateView);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            PlayerModel.Instance.RemoveEventListener(EventName.ClaimIdleRewards,OnClaimIdleRewards);
            PlayerModel.Instance.RemoveEventListener(EventName.ClaimIdleSweepRewards,UpdateView);
        }

        /// <summary>
        /// Closes the dialog once PlayerModel reports that the idle rewards were claimed.
        /// </summary>
        private void OnClaimIdleRewards(BaseEvent _)
        {
            DoCloseAlert();
        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Starts at once and repeats every 1000 ms, so the idle time and countdown keep
            // updating while the dialog is open.
            _timerKey = TimerHeap.AddTimer(0, 1000, UpdateIdleTime);
            UpdateView();
        }

        private void UpdateIdleTime()
        {
            //idle time
            _idleTime.text = LocationManager.FormatLanguage(1049, DateUtils.GetTimeFormat(PlayerModel.GetIdleTime(),3));
            
            var idleTime = PlayerModel.GetIdleTime();
            
            // The remaining value is config 1018 times 60 minus the idle time. For example, a
            // config value of 2 with an idle time of 100 gives 20, which is formatted onto the
            // claim button. A negative result shows language text 1055 instead.
            var restTime = ConstantConfig.Get(1018).Value  * 60 - idleTime;
            
            _claimText.text = restTime<0? LocationManager.GetLanguage(1055):DateUtils.GetTimeFormat(restTime,3);
        }

        /// <summary>
        /// The default null argument lets this run both from Refresh and as the
        /// ClaimIdleSweepRewards listener.
        /// </summary>
        private async void UpdateView(BaseEvent _=null)
        {
            _goldText.text = LocationManager.FormatLanguage(1051, PlayerModel.GetIdleGoldPerHour());
            _expText.text = LocationManager.FormatLanguage(1051, PlayerModel.GoldIdleExpPerHour());
            
            // Old icons are destroyed before new ones are added. Unity destroys them at the end of
            // the frame, so walking the children while destroying them does not disturb the loop.
            foreach (Transform child in _rewards)
            {
                Object.Destroy(child.gameObject);
            }

            var items = PlayerModel.GetIdleRewards();
            
            foreach (var itemData in items)
            {
                // Each icon is awaited before the next is created, so icons appear in the order of
                // the reward list.
                var icon = await UIItemIcon.AddToParent(_rewards);
                icon.Show(itemData);
                icon.SetScale(0.75f);
                _itemIcons.Add(icon);
            }
            // Grayed when there is nothing to claim, matching the early check in OnClaimClick.
            _btnClaim.gameObject.SetGray(items.Count==0) ;
            _btnQuick.gameObject.SetGray(PlayerModel.Instance.GetSweepRest()==0&&!PlayerModel.CheckAdsSweep()) ;
        }

        private readonly List<UIItemIcon> _itemIcons = new List<UIItemIcon>();

        public override void Dispose()
        {
            base.Dispose();
            TimerHeap.DelTimer(_timerKey);
            foreach (var icon in _itemIcons)
            {
                icon.Dispose();
            }
            _itemIcons.Clear();
        }
    }
}
