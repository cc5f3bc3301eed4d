/*
 * Victory result dialog. Refresh runs the VictoryTips guide check while the guide is unfinished,
 * plays the victory sound and redraws. UpdateView fetches the rewards for MapModel.WinMap (or the
 * guide's items while VictoryTips is current), grants them once, fills the chapter and kill
 * labels, and rebuilds the reward icons under a resized scroll content. Closing returns to the
 * home stage, and Dispose disposes each icon it added.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class VictoryDialogView : AlertDialogView
    {
        /// <summary>
        /// Every icon created by UpdateView is kept here so Dispose can release it.
        /// </summary>
        private readonly List<UIItemIcon> _icons = new();
        private bool _granted;
        private Text _chapterLevel;
        private Text _monsterKill;
        private Button _btnClose;
        private RectTransform _scrollContent;
        private RectTransform _rewards;

        public VictoryDialogView() : base("uiVictoryDialog")
        {
        }

        protected override void ParseComponent()
        {
            _chapterLevel = Find<Text>("bg/top/chapterLevel");
            _monsterKill = Find<Text>("bg/monster/monsterKill");
            _btnClose = Find<Button>("bg/btnClose");
            _scrollContent = Find<RectTransform>("bg/Scroll/Viewport/scrollContent");
            _rewards = Find<RectTransform>("bg/Scroll/Viewport/scrollContent/rewards");
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, OnCloseClick);
        }

        /// <summary>
        /// Closes the alert first, then awaits loading the home stage.
        /// </summary>
        private async void OnCloseClick()
        {
            CloseAlert();
            await StageManager.Instance.EnterStage(StageType.HomeStage);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            
            if (!GuideModel.Instance.IsGuideOver())
            {
                GuideModel.Instance.CheckGuide(GuideId.VictoryTips);
            }
            
            UpdateView();
            SoundManager.Instance.PlaySound("AU_victory", false, false);
        }

        private async void UpdateView()
        {
            var rewards = BattleModel.Instance.GetBattleRewards(MapModel.Instance.WinMap);
            if (GuideModel.Instance.GetCurrentGuide() == GuideId.VictoryTips)
            {
                rewards = GuideModel.Instance.GetGuideItems();
            }
            
            // Rewards are granted once, on the first refresh.
            if (!_granted) ItemModel.Instance.Add("LevelReward", rewards, true);
            _granted = true;
            
            _chapterLevel.text = LocationManager.FormatLanguage(1013, MapModel.Instance.WinMap);
            _monsterKill.text = BattleModel.Instance.BattleKill.ToString();
            // Old icons are destroyed before new ones are added, so a repeat refresh does not keep
            // the previous set.
            foreach (Transform child in _rewards)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            foreach (var itemData in rewards)
            {
                var icon = await UIItemIcon.AddToParent(_rewards);
                icon.Show(itemData);
                icon.SetScale(0.9f);
                _icons.Add(icon);
                
            }
            
            // The height is 220 per row of four icons, rounded up: 5 rewards give Ceiling(1.25) =
            // 2 rows, or 440. The width copies the rewards container.
            _scrollContent.sizeDelta = new Vector2(_rewards.sizeDelta.x, 220 * ((int)System.Math.Ceiling(rewards.Count / 4f)));
            _rewards.localPosition = new Vector3(0, -20f, 0);
        }

        public override void Dispose()
        {
            base.Dispose();
            foreach (var icon in _icons)
            {
                icon.Dispose();
            }
            _icons.Clear();
        }
    }
}
