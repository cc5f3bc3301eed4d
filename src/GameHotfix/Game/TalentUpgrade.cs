/*
 * Shows the popup for one talent, placed at the position carried by the TalentEvent passed to
 * Refresh. UpdateView sets its title, texts, cost and size from the talent's status and the
 * player's gold. The upgrade button asks TalentModel to upgrade only when the talent is Waiting
 * and enough gold is held. In every other case it shows a tip.
 */
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class TalentUpgrade : UIBaseView
    {
        private RectTransform _root;
        private Text _title;
        private Text _des;
        private Text _describle;
        private Text _cost;
        private Button _btnUpgrade;

        
        /// <summary>
        /// Set from arg[0] on each Refresh. It may be null, and then both UpdateView and the click
        /// do nothing except the red-dot dispatch.
        /// </summary>
        private TalentEvent _talentEvt;


        protected override void ParseComponent()
        {
            _root = Find<RectTransform>("root");
            _title = Find<Text>("root/title");
            _des = Find<Text>("root/des");
            _describle = Find<Text>("root/describle");
            _cost = Find<Text>("root/cost");
            _btnUpgrade = Find<Button>("root/btnUpgrade");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnUpgrade, OnUpgradeClick);
        }

        private void OnUpgradeClick()
        {
            if (_talentEvt?.Data != null)
            {
                var status = TalentModel.Instance.GetTalentStatus(_talentEvt.Data);
                bool coin = ItemModel.CheckItemEnough(ItemID.Gold, _talentEvt.Data.CoinCost);
                // Upgrading needs both conditions. UpgradeTalent takes no talent, so TalentModel
                // decides which talent is upgraded.
                if (status == TalentStatus.Waiting && coin)
                {
                    TalentModel.Instance.UpgradeTalent();
                    GameHotfix.Framework.Singleton<SoundManager>.Instance.PlaySound("AU_talent", false, false);
                    AnalyticsModel.Instance.TrackTalentUp(_talentEvt.Data.CoinCost,"Gold");
                    GuideModel.Instance.CheckGuide(GuideId.ShopTips);
                }
                else
                {
                    // A lack of gold takes priority, giving tip 1016. Enough gold with the wrong
                    // status gives tip 4743.
                    if (!coin)
                    {
                        UITipView.AddTips(1016);
                    }
                    else UITipView.AddTips(4743);
                }
            }

            // Sent on every click, even when nothing was upgraded or no event is held.
            PlayerModel.Instance.DispatchEvent("RED_DOT_TALENT");
        }
        
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // arg[0] must be a TalentEvent or null. Any other type throws on the cast.
            _talentEvt = (TalentEvent)arg[0];
            UpdateView();
            
            GuideModel.Instance.CheckGuide(GuideId.TalentUpgrade);
        }

        private void UpdateView()
        {
            if (_talentEvt != null)
            {
                // Moves the popup to the tapped button's world position.
                RectTransform.position = _talentEvt.Position;
                var data = _talentEvt.Data;
                _title.SetLanguageID(data.Name);
                _describle.SetLanguageID(data.Describle);
                _des.SetLanguageID(data.Des, data.AttrValue);
                var status = TalentModel.Instance.GetTalentStatus(data);
                // An unlocked talent has no button or cost, so the panel shrinks from 370 to 278
                // in height. The Vector3's z is dropped when it is assigned to the Vector2
                // sizeDelta.
                _root.sizeDelta = new Vector3(355, status == TalentStatus.Unlock ? 278 : 370);
                _btnUpgrade.gameObject.SetActive(status != TalentStatus.Unlock);
                _cost.gameObject.SetActive(status != TalentStatus.Unlock);

                bool goldEnough = ItemModel.CheckItemEnough(ItemID.Gold, data.CoinCost);
                // The button is greyed unless the talent is Waiting and gold covers CoinCost,
                // which matches the check in OnUpgradeClick.
                _btnUpgrade.gameObject.SetGray((status != TalentStatus.Waiting || !goldEnough));
                _cost.text = data.CoinCost.ToString();
                _cost.color = goldEnough ? Color.white : Color.red;
            }
        }
    }
}
