/*
 * Shows the player's current level box. It displays a three-slot track of the previous, current
 * and next box goals, tip texts, the reward icons and a claim button. Refresh and each successful
 * claim redraw through UpdateView, which reads the box id from the player model and looks up its
 * LevelBoxConfig entry. Reward icons are pooled in _itemIcons and reused across redraws, and
 * Dispose releases them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

namespace GameHotfix.Game
{
    public class UILevelBoxWindow : UIWindowBase
    {
        /// <summary>
        /// Icons created so far. Each redraw hides them and reuses them by index instead of
        /// creating new ones.
        /// </summary>
        private readonly List<UIItemIcon> _itemIcons = new List<UIItemIcon>();

        public UILevelBoxWindow()
        {
            _uiName = "uiLevelBox";
        }

        Text _topTips;
        Text _tips;
        RectTransform _icons;
        Text _botTips;
        GameObject _levelBoxPrevious;
        Text _previousTask;
        Text _previousLevel;
        GameObject _levelBoxCurrent;
        Text _currentTask;
        Text _currentLevel;
        GameObject _levelBoxNext;
        Text _nextTask;
        Text _nextLevel;
        Button _btnClaim;
        RectTransform _bot;
        Button _btnClose;

        protected override void ParseComponent()
        {
            _topTips = Find<Text>("root/topTips");
            _tips = Find<Text>("root/rewards/tips");
            _icons = Find<RectTransform>("root/rewards/icons");
            _botTips = Find<Text>("root/botTips");
            _levelBoxPrevious = Find("root/task/levelBoxPrevious");
            _previousTask = Find<Text>("root/task/levelBoxPrevious/previousTask");
            _previousLevel = Find<Text>("root/task/levelBoxPrevious/previousLevel");
            _levelBoxCurrent = Find("root/task/levelBoxCurrent");
            _currentTask = Find<Text>("root/task/levelBoxCurrent/currentTask");
            _currentLevel = Find<Text>("root/task/levelBoxCurrent/currentLevel");
            _levelBoxNext = Find("root/task/levelBoxNext");
            _nextTask = Find<Text>("root/task/levelBoxNext/nextTask");
            _nextLevel = Find<Text>("root/task/levelBoxNext/nextLevel");
            _btnClaim = Find<Button>("root/btnClaim");
            _bot = Find<RectTransform>("root/bot");
            _btnClose = Find<Button>("root/bot/btnClose");
        }

        protected override void InitWindowParam()
        {
            WindowId = UIWindowId.UI_LEVEL_BOX;
            Layer = WindowLayer.Middle;
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, () => Singleton<WindowManager>.Instance.CloseWindow(UIWindowId.UI_LEVEL_BOX));
            ListenButton(_btnClaim, OnClaimClick);
            _bot.AdapterFullScreen();
        }

        private void OnClaimClick()
        {
            // The view is redrawn only when the claim succeeds; otherwise it stays as it was.
            if (DataModelBase<PlayerModel>.Instance.ClaimLevelBox())
            {
                UpdateView();
            }
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            UpdateView();
        }

        async void UpdateView()
        {
            var levelBoxId = DataModelBase<PlayerModel>.Instance.GetLevelBoxId();
            var cfg = LevelBoxConfig.Get(levelBoxId);
            // With no config for the current id, only the claim button and bottom tip are hidden.
            // The task track, top tip and reward icons keep whatever they last showed.
            if (cfg == null)
            {
                _botTips.gameObject.SetActive(false);
                _btnClaim.gameObject.SetActive(false);
                return;
            }
            SetTaskItem(cfg, _levelBoxCurrent, _currentLevel, _currentTask);
            // A null neighbour config makes SetTaskItem hide that slot.
            SetTaskItem(LevelBoxConfig.Get(cfg.Previous), _levelBoxPrevious, _previousLevel, _previousTask);
            SetTaskItem(LevelBoxConfig.Get(cfg.Next), _levelBoxNext, _nextLevel, _nextTask);

            // Type 1 and all other types use different language ids for the top and bottom tips,
            // and both are formatted with the config's Value.
            var topTipsLang = cfg.Type == 1 ? 1084 : 1086;
            _topTips.text = LocationManager.FormatLanguage(topTipsLang, cfg.Value);
            var botTipsLang = cfg.Type == 1 ? 1085 : 1087;
            _botTips.text = LocationManager.FormatLanguage(botTipsLang, cfg.Value);
            
            var unlock = DataModelBase<PlayerModel>.Instance.CheckLevelBoxUnlock();
            // Exactly one of the two shows: the bottom tip while the box is locked, the claim
            // button once it unlocks.
            _botTips.gameObject.SetActive(!unlock);
            _btnClaim.gameObject.SetActive(unlock);

            var rewards = ItemModel.GetRewards(cfg.Rewards);
            // Every pooled icon is hidden first so leftovers from a longer reward list vanish. For
            // example, 4 pooled icons and 2 rewards leave icons 2 and 3 hidden.
            foreach (var icon in _itemIcons)
            {
                icon.Hide();
            }

            for (var i = 0; i < rewards.Count; i++)
            {
                if (_itemIcons.Count > i)
                {
                    _itemIcons[i].Show(rewards[i]);
                    continue;
                }
                // A new icon is created only when the pool is shorter than the reward list; it is
                // then scaled to 0.75 and pooled.
                var icon = await UIItemIcon.AddToParent(_icons);
                icon.Show(rewards[i]);
                icon.SetScale(0.75f);
                _itemIcons.Add(icon);
            }
        }

        void SetTaskItem(LevelBoxDef cfg, GameObject go, Text level, Text task)
        {
            // The slot is visible only when its config exists.
            go.SetActive(cfg != null);
            if (cfg == null)
            {
                return;
            }
            var cfgLevel = cfg.Level;
            // Type 2 boxes show their Value in the level label instead of Level. For example,
            // Level 10 with Value 3 displays 3.
            if (cfg.Type == 2)
            {
                cfgLevel = cfg.Value;
            }
            level.text = LocationManager.FormatLanguage(1089, cfgLevel);
            task.text = GetTask(cfg);
        }

        static string GetTask(LevelBoxDef cfg)
        {
            switch (cfg.Type)
            {
                case 1: // 通关
                    return LocationManager.FormatLanguage(1088, cfg.Value);
                case 2: // 宝箱
                    return LocationManager.GetLanguage(1090);
            }
            // Any type other than 1 or 2 gives an empty task text.
            return string.Empty;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Pooled icons are disposed and the list cleared, so no later redraw can reuse a
            // disposed icon.
            foreach (var icon in _itemIcons)
            {
                icon.Dispose();
            }
            _itemIcons.Clear();
        }
    }
}
