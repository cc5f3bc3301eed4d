/*
 * Builds a talent screen from a scrollable talent list and an upgrade panel that TalentModel
 * events open and close. Scrolling the list asks TalentModel to close the panel. The
 * _isUpgradeShow flag keeps a close event that arrives while the panel is closed from hiding it
 * again.
 */
using System;
using DG.Tweening;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GameHotfix.Game
{
    public class UITalentView : UIBaseView
    {
        private RectTransform _bot;

        private ListTalent _listTalent;

        private TalentUpgrade _talentUpgrade;

        /// <summary>
        /// Set by the open event and cleared by the first close event handled after it.
        /// </summary>
        private bool _isUpgradeShow;

        protected override void ParseComponent()
        {
            _bot = Find<RectTransform>("bot");
            _listTalent = new ListTalent();
            _listTalent.SetDisplayObject(Find("ListTalent"));
            _talentUpgrade = new TalentUpgrade();
            _talentUpgrade.SetDisplayObject(Find("TalentUpgrade"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            _bot.AdapterFullScreen();
            _listTalent.RectTransform.AdapterFullScreen();
            // Any scroll of the list requests that the upgrade panel close; the scroll position
            // passed in is ignored.
            _listTalent.AddScrollHandler(CloseTalentUpgrade);
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            TalentModel.Instance.AddEventListener("OpenTalentUpgrade", OnOpenTalentUpgrade);
            TalentModel.Instance.AddEventListener("CloseTalentUpgrade", OnCloseTalentUpgrade);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();
            // Must remove exactly the names and handlers added in RegisterEvent, or TalentModel
            // keeps calling this view after it unregisters.
            TalentModel.Instance.RemoveEventListener("OpenTalentUpgrade", OnOpenTalentUpgrade);
            TalentModel.Instance.RemoveEventListener("CloseTalentUpgrade", OnCloseTalentUpgrade);
        }

        private void OnOpenTalentUpgrade(BaseEvent evt)
        {
            _talentUpgrade.Show(evt);
            _isUpgradeShow = true;
        }

        private void OnCloseTalentUpgrade(BaseEvent evt)
        {
            if (_isUpgradeShow)
            {
                _talentUpgrade.Hide();
                _isUpgradeShow = false;
            }
        }

        private void CloseTalentUpgrade(Vector2 a)
        {
            TalentModel.Instance.CloseTalentUpgrade();
        }

        /// <summary>
        /// Each refresh shows the list with the upgrade panel hidden, then lets the guide system
        /// check whether the talent-click guide step applies.
        /// </summary>
        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _listTalent.Show();
            _talentUpgrade.Hide();
            GuideModel.Instance.CheckGuide(GuideId.TalentClick);
        }
    }
}
