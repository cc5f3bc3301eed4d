/*
 * Shows the defeat dialog after a battle. On refresh it checks the fail guide, grants the battle
 * rewards, fills the level, wave and kill texts, and builds one icon per reward in a scrolling
 * grid. ParseComponent looks up the child components by path, and ParseComponentExt then hooks the
 * close button, which closes the dialog and moves to the home stage. Created reward icons are kept
 * in a list so Dispose can release them.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class FailDialogView : AlertDialogView
    {
        private Text _chapterLevel;

        private Text _battleTime;

        private Text _battleRecord;

        private Text _monsterKill;

        private Button _btnClose;

        private RectTransform _scrollContent;

        private RectTransform _rewards;

        private readonly List<UIItemIcon> _icons = new List<UIItemIcon>();


        public FailDialogView() : base("uiFailDialog")
        {
        }

        protected override void ParseComponent()
        {
            _chapterLevel = Find<Text>("bg/top/chapterLevel");
            _battleTime = Find<Text>("bg/battleTime");
            _battleRecord = Find<Text>("bg/record/battleRecord");
            _monsterKill = Find<Text>("bg/monster/monsterKill");
            _btnClose = Find<Button>("bg/btnClose");
            _scrollContent = Find<RectTransform>("bg/Scroll/Viewport/scrollContent");
            _rewards = Find<RectTransform>("bg/Scroll/Viewport/scrollContent/rewards");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            // Relies on _btnClose having been found in ParseComponent.
            ListenButton(_btnClose, OnCloseClick);
        }

        private async void OnCloseClick()
        {
            // The dialog is closed before the stage switch is awaited, so it does not stay open
            // during the transition.
            CloseAlert();
            await StageManager.Instance.EnterStage(StageType.HomeStage);
        }

        protected override void Refresh( params object[] arg)
        {
            base.Refresh(arg);
            // Runs before UpdateView, which reads the current guide to choose which rewards to
            // show.
            GuideModel.Instance.CheckGuide(GuideId.FailTips);
            // UpdateView is async void and is not awaited, so the defeat sound can play while
            // reward icons are still loading.
            UpdateView();
            SoundManager.Instance.PlaySound("AU_defeat");
        }

        private async void UpdateView()
        {
            List<ItemData> rewards = BattleModel.Instance.GetBattleRewards(MapModel.Instance.GetCurMap());
            // While the FailTips guide is current, the guide's items replace the battle rewards
            // for both display and granting.
            if (GuideModel.Instance.GetCurrentGuide() == GuideId.FailTips)
            {
                rewards = GuideModel.Instance.GetGuideItems();
            }

            // The list added here is the same one displayed below, so the shown rewards match the
            // granted ones.
            ItemModel.Instance.Add("LevelReward", rewards);

            // 更新界面
            _chapterLevel.text =
                LocationManager.FormatLanguage(1013, MapModel.Instance.GetCurMap());
            _chapterLevel.SetLanguageID(1013, MapModel.Instance.GetCurMap());
            _monsterKill.text = BattleModel.Instance.BattleKill.ToString();
            // The battle level is shown plus one, so level 2 displays as 3.
            _battleTime.text = (MonsterCreatorMgr.Instance.GetBattleLevel() + 1).ToString();
            if (MapModel.Instance.GetCurMap() == MapModel.Instance.GetTopMap())
            {
                var mapText = "<color=#008000ff>" +
                              MapModel.Instance.GetTopLevel().ToString() +
                              "</color>";
                _battleRecord.SetLanguageID(4729, mapText);
            }
            else
            {
                var mapText = "<color=#008000ff>" + 15.ToString() + "</color>";
                _battleRecord.SetLanguageID(4729, mapText);
            }

            // Icons from an earlier refresh are destroyed before new ones are added.
            foreach (Transform child in _rewards)
            {
                Object.Destroy(child.gameObject);
            }

            foreach (var itemData in rewards)
            {
                // Each icon is awaited in turn, so icons are created in reward order.
                UIItemIcon icon = await UIItemIcon.AddToParent(_rewards);
                icon.Show(itemData);
                icon.SetScale(0.9f);
                _icons.Add(icon);
            }

            // The content fits four icons per 220-unit row: 5 rewards give Mathf.Ceil(1.25) = 2
            // rows, a height of 440, and no rewards give a height of 0.
            _scrollContent.sizeDelta = new Vector2(_rewards.sizeDelta.x, 220f * Mathf.Ceil(rewards.Count / 4f));
            _rewards.localPosition = new Vector3(0, -20, 0);
        }

        public override void Dispose()
        {
            base.Dispose();
            // Each icon collected in _icons is released, then the list is emptied.
            foreach (var view in _icons)
            {
                view.Dispose();
            }

            _icons.Clear();
        }
    }
}
