/*
 * Home screen. It shows the current map's title, background image, map image and a level text,
 * plus red dots for idle rewards and the level box. Its buttons lead to battle, the idle, settings
 * and level-box dialogs or windows, and the map view, and every button except battle also reports
 * the click to analytics. Refresh redraws everything and asks GuideModel to check the StartBattle
 * guide. MapModel events keep the view and the dots current between refreshes.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
#pragma warning disable

namespace GameHotfix.Game {
    public class UIHomeView : UIBaseView {
        private Image _mapBg;
        private RectTransform _top;
        private Button _btnSetting;
        private Button _btnIdle;
        private GameObject _redPoint;
        private RectTransform _content;
        private Text _mapTitle;
        private Text _liveTime;
        private Button _btnBattle;
        private Button _btnMap;
        private Button _btnLevelBox;
        private GameObject _boxRedDot;
        private Image _mapImage;

        protected override void ParseComponent() {
            _mapBg = Find<Image>("mapBg");
            _top = Find<RectTransform>("top");
            _btnSetting = Find<Button>("top/btnSetting");
            _btnIdle = Find<Button>("top/btnIdle");
            _redPoint = Find("top/btnIdle/redPoint");
            _content = Find<RectTransform>("content");
            _mapTitle = Find<Text>("content/top/mapTitle");
            _liveTime = Find<Text>("content/top/liveTime");
            _btnBattle = Find<Button>("content/btnBattle");
            _btnMap = Find<Button>("content/btnMap");
            _btnLevelBox = Find<Button>("content/btnLevelBox");
            _boxRedDot = Find("content/btnLevelBox/boxRedDot");
        }

        protected override void ParseComponentExt() {
            base.ParseComponentExt();
            ListenButton(_btnBattle, OnClickBattle);
            ListenButton(_btnIdle, OnBtnIdleClick);
            ListenButton(_btnSetting, OnBtnSettingClick);
            ListenButton(_btnLevelBox, OnBtnLevelBoxClick);
            ListenButton(_btnMap, OnBtnMapClick);
            _top.AdapterFullScreen();
            _mapImage = _btnMap.GetComponent<Image>();
            // Both map images stay hidden until UpdateView has loaded their sprites.
            _mapBg.gameObject.SetActive(false);
            _mapImage.gameObject.SetActive(false);
        }

        /// <summary>
        /// Enters battle only if item 209002 covers the amount from constant 1027, and spends that
        /// amount first. Otherwise it opens the power dialog.
        /// </summary>
        private static async void OnClickBattle() {
            if (ItemModel.CheckItemEnough(209002, ConstantConfig.Get(1027).Value)) {
                ItemModel.Instance.Cost(209002, ConstantConfig.Get(1027).Value, "StartBattle", true);
                GoBattle();
            } else {
                DialogManager.ShowPowerDialog();
            }
        }
        
        /// <summary>
        /// Hides the top view and awaits the switch to the battle stage. It does no item check or
        /// cost itself.
        /// </summary>
        public static async void GoBattle() {
            PlayerModel.Instance.ChangeTopViewVisible(false, false);
            await StageManager.Instance.EnterStage(StageType.BattleStage);
        }

        protected override void RegisterEvent() {
            base.RegisterEvent();
            MapModel.Instance.AddEventListener("MapChange", UpdateView);
            MapModel.Instance.AddEventListener("IdleRedPointChange", OnIdleRedPointChange);
            MapModel.Instance.AddEventListener("OnBoxRedPointChange", OnBoxRedPointChange);
        }

        protected override void UnRegisterEvent() {
            base.UnRegisterEvent();
            MapModel.Instance.RemoveEventListener("MapChange", UpdateView);
            MapModel.Instance.RemoveEventListener("IdleRedPointChange", OnIdleRedPointChange);
            MapModel.Instance.RemoveEventListener("OnBoxRedPointChange", OnBoxRedPointChange);
        }

        /// <summary>
        /// Refreshes the box dot here because UpdateView only refreshes the idle dot. The guide
        /// check comes after the view is drawn.
        /// </summary>
        protected override void Refresh(params object[] arg) {
            base.Refresh(arg);
            UpdateView();
            OnBoxRedPointChange(null);
            GuideModel.Instance.CheckGuide(GuideId.StartBattle);
        }
        
        /// <summary>
        /// Loads the background sprite and then the map sprite in turn, and shows both images only
        /// after both loads finish. Any MapModel "MapChange" event runs it again.
        /// </summary>
        private async void UpdateView(BaseEvent @_ = null) {
            var cfg = MapModel.Instance.GetCurMapCfg();
            _mapTitle.SetLanguageID(cfg.Title);
            _mapBg.sprite = await ResourceManager.LoadAssetAsync<Sprite>(GameResPathUtils.GetMapSpritePath(cfg.Icon));
            _mapImage.sprite = await ResourceManager.LoadAssetAsync<Sprite>(GameResPathUtils.GetMapSpritePath(cfg.MapImg));
            var time = LocalDataManager.BattleData.bestRecord;
            if (cfg.ID < MapModel.Instance.GetTopMap()) {
                time = cfg.Time;
            }
            // Shows 15 while the current map is below the top map, and otherwise the top level.
            // For example, current map 2 with top map 3 shows "15".
            var leve = MapModel.Instance.GetCurMap() < MapModel.Instance.GetTopMap() ? 15 : MapModel.Instance.GetTopLevel();
            var levelStr = leve.ToString() ?? "";
            _liveTime.SetLanguageID(4729, levelStr);
            _mapBg.gameObject.SetActive(true);
            _mapImage.gameObject.SetActive(true);
            OnIdleRedPointChange(null);
        }

        /// <summary>
        /// The dot is lit when there is at least one idle reward or an ads sweep is available.
        /// </summary>
        private void OnIdleRedPointChange(BaseEvent evt) {
            var idleReward = PlayerModel.GetIdleRewards().Count > 0;
            var adsReward = PlayerModel.CheckAdsSweep();
            _redPoint.SetActive(idleReward || adsReward);
        }
        
        private void OnBoxRedPointChange(BaseEvent evt) {
            _boxRedDot.SetActive(PlayerModel.Instance.CheckLevelBoxUnlock());
        }

        private void OnBtnIdleClick() {
            DialogManager.ShowIdleDialog();
            AnalyticsModel.Instance.TrackHomeBtnClick("Patrol");
        }
        
        private void OnBtnSettingClick() {
            DialogManager.ShowSettingDialog();
            AnalyticsModel.Instance.TrackHomeBtnClick("SetUp");
        }
        
        private void OnBtnLevelBoxClick() {
            WindowManager.Instance.OpenWindow((uint) UIWindowId.UI_LEVEL_BOX);
            AnalyticsModel.Instance.TrackHomeBtnClick("ChapterBox");
        }


        private void OnBtnMapClick() {
            WindowManager.Instance.OpenWindow((uint) UIWindowId.UI_MAP_VIEW);
            AnalyticsModel.Instance.TrackHomeBtnClick("ChangeChapter");
        }
    }
}
