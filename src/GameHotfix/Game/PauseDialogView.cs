/*
 * Pause dialog for battle. Refresh pauses the battle through BattleManager, and OnAlertClose
 * resumes it. UpdateView lists the current rogue skills from RogueModel by cloning a hidden
 * template SkillIcon once per rogue into the skills container. The continue and close buttons
 * record an analytics event and then close. The return button closes the dialog and opens the
 * return dialog.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class PauseDialogView:AlertDialogView
    {
        private Button _btnClose;
        private Button _btnReturn;
        private RectTransform _skills;
        private Button _btnContinue;
        private Button _btnAudio;
        /// <summary>
        /// Template icon taken from the prefab. It stays hidden, and its display object is cloned
        /// for each listed skill.
        /// </summary>
        private SkillIcon _skillIcon;
        
        
        /// <summary>
        /// Disposed and cleared in Dispose.
        /// </summary>
        private readonly List<SkillIcon> _skillIcons = new List<SkillIcon>();

        public PauseDialogView() : base(UIConfig.uiPauseDialog)
        {
        }

        protected override void ParseComponent()
        {
            _btnClose = Find<Button>("bg/top/btnClose");
            _btnReturn = Find<Button>("bg/btnReturn");
            _skills = Find<RectTransform>("bg/skills");
            _btnContinue = Find<Button>("bg/btnContinue");
            _btnAudio = Find<Button>("bg/btnAudio");
            _skillIcon = new SkillIcon();
            _skillIcon.SetDisplayObject(Find("bg/SkillIcon"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnReturn, OnReturnClick);
            ListenButton(_btnClose, ContinueClose);
            ListenButton(_btnContinue, ContinueClose);
        }

        private void ContinueClose()
        {
            AnalyticsModel.Instance.TrackPauseClose("Continue");
            CloseAlert();
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // Paused here and resumed in OnAlertClose, so the two calls must stay paired.
            BattleManager.Instance.GamePause(true);
            // Hides the template, leaving the clones under the skills container as the visible
            // list.
            _skillIcon.Hide();
            UpdateView();
            AnalyticsModel.Instance.TrackPause();
        }

        private void UpdateView()
        {
            var rogues = RogueModel.Instance.GetRogues();
            
            // Existing clones are destroyed before rebuilding, so refreshing again does not
            // duplicate the list.
            foreach (Transform child in _skills)
            {
                Object.Destroy(child.gameObject);
            }
            
            foreach (var pair in rogues)
            {
                UpdateRogues(pair.Key,pair.Value);
            }
        }

        /// <summary>
        /// The type key is not used here. Each rogue in the group gets its own clone of the
        /// template, parented to the skills container and shown with that rogue.
        /// </summary>
        private void UpdateRogues(RogueType type,List<Rogue> rogues)
        {
            foreach (var rogue in rogues)
            {
                SkillIcon skillIcon = new SkillIcon();
                var go = Object.Instantiate(_skillIcon.DisplayObject);
                skillIcon.SetDisplayObject(go);
                skillIcon.SetParent(_skills);
                skillIcon.Show(rogue);
            }
        }

        private void OnReturnClick()
        {
            DoCloseAlert();
            DialogManager.ShowReturnDialog();
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _skillIcons)
            {
                icon.Dispose();
            }
            _skillIcons.Clear();
        }

        protected override void OnAlertClose(AlertDialogView view)
        {
            base.OnAlertClose(view);
            // Resumes the battle paused in Refresh.
            BattleManager.Instance.GamePause(false);
        }
    }
}
