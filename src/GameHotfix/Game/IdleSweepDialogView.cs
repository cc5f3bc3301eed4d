/*
 * Shows the sweep rewards and lets the player spend a sweep, either from the remaining sweep count
 * or through an ad. Refresh rebuilds the reward icons and the remaining-sweep and cost texts, then
 * lays out the buttons depending on whether an ad sweep is available. When PlayerModel raises
 * ClaimIdleSweepRewards, the dialog closes itself; IdleDialogView listens to the same event to
 * redraw. Closing through the close button also dispatches MapChange on MapModel.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class IdleSweepDialogView:AlertDialogView
    {
        private Button _btnClose;
        private RectTransform _rewards;
        private Button _btnClaim;
        private Text _restSweep;
        private Text _powerCost;
        private Button _btnAds;

        public IdleSweepDialogView() : base(UIConfig.uiIdleSweepDialog)
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("bg/top/btnClose");
            _rewards = Find<RectTransform>("bg/icons/rewards");
            _btnClaim = Find<Button>("bg/sweep/btnClaim");
            _restSweep = Find<Text>("bg/sweep/btnClaim/restSweep");
            _powerCost = Find<Text>("bg/sweep/btnClaim/Image/powerCost");
            _btnAds = Find<Button>("bg/sweep/btnAds");
           
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, OnCloseBtn);
            // A claim is only requested while sweeps remain; with none left the click does
            // nothing, and UpdateView also grays the button.
            ListenButton(_btnClaim, ()=> {
                if (PlayerModel.Instance.GetSweepRest()>0)
                {
                    PlayerModel.Instance.ClaimIdleSweepRewards();
                }
            });
            // The ads button goes straight to PlayerModel with no local check; UpdateView only
            // shows it when CheckAdsSweep is true.
            ListenButton(_btnAds, PlayerModel.Instance.ClaimIdleSweepRewardsByAds);
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            PlayerModel.Instance.AddEventListener(EventName.ClaimIdleSweepRewards,OnClaimIdleSweepRewards);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            PlayerModel.Instance.RemoveEventListener(EventName.ClaimIdleSweepRewards,OnClaimIdleSweepRewards);
        }

        /// <summary>
        /// Closes the dialog after a sweep claim of either kind is reported.
        /// </summary>
        private void OnClaimIdleSweepRewards(BaseEvent  _)
        {
            DoCloseAlert();
        }
        
       
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            UpdateView();
        }

        private async void UpdateView()
        {
            foreach (Transform child in _rewards)
            {
                Object.Destroy(child.gameObject);
            }
            var rewardsItems = PlayerModel.GetIdleSweepRewards();
            
            foreach (var itemData in rewardsItems)
            {
                var icon = await UIItemIcon.AddToParent(_rewards);
                icon.Show(itemData);
                icon.SetScale(0.75f);
                _itemIcons.Add(icon);
            }
            
            _restSweep.text = LocationManager.FormatLanguage(1057, PlayerModel.Instance.GetSweepRest());
            // Shows config value 1017 with a leading minus sign.
            _powerCost.text = "-"+ConstantConfig.Get(1017).Value;

            // When an ad sweep is available, both buttons sit side by side at x -225 and 225.
            // Otherwise the ads button is hidden and the claim button is centred at x 0. All
            // positions are at y -115.
            if (PlayerModel.CheckAdsSweep())
            {
                _btnAds.gameObject.SetActive(true);
                _btnAds.transform.localPosition = new Vector3(-225,-115,0);
                _btnClaim.transform.localPosition = new Vector3(225,-115,0);
            }
            else
            {
                _btnAds.gameObject.SetActive(false);
                _btnClaim.transform.localPosition = new Vector3(0,-115,0);
            }
            
            _btnClaim.gameObject.SetGray(PlayerModel.Instance.GetSweepRest()==0);
        }
        

        private readonly List<UIItemIcon> _itemIcons = new List<UIItemIcon>();


        /// <summary>
        /// Closes and then dispatches MapChange on MapModel. The close that follows a claim event
        /// does not dispatch it.
        /// </summary>
        private void OnCloseBtn()
        {
            CloseAlert();
            MapModel.Instance.DispatchEvent(EventName.MapChange);
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _itemIcons)
            {
                icon.Dispose();
            }
            _itemIcons.Clear();
        }
    }
}
