/*
 * Window for browsing and picking a map in a PageView with one MapPageItem per map, where the page
 * index is the map ID minus one. The first Refresh builds all pages. Each Refresh then hides the
 * top view, jumps to the top map and redraws. Page changes update the title, description, lock
 * state and background. The play button selects the current map, closes the window and shows the
 * top view again, and a MapChange event redraws every page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class UIMapViewWindow : UIWindowBase
    {
        private Image _bg;
        private Text _mapTitle;
        private Transform _mapPage;
        private RectTransform _content;

        private MapPageItem _mapPageItem;
        private readonly List<MapPageItem> _pageItems = new List<MapPageItem>();
        private Text _lockText;
        private Text _mapDes;
        private Button _btnPlay;
        private RectTransform _bot;
        private Button _btnClose;
        private PageView mapPage;
        /// <summary>
        /// Set once the pages are built, so CreatePage runs only on the first Refresh of this
        /// window instance.
        /// </summary>
        private bool _create = false;
        /// <summary>
        /// Map ID of the page currently shown, kept in step with the PageView through
        /// OnPageChanged.
        /// </summary>
        private int curMap;

        public UIMapViewWindow()
        {
            _uiName = "uiMapView";
        }

        protected override void ParseComponent()
        {
            _bg = Find<Image>("bg");
            _mapTitle = Find<Text>("top/mapTitle");
            _mapPage = Find<Transform>("mapPage");
            _content = Find<RectTransform>("mapPage/Viewport/Content");

            _mapPageItem = new MapPageItem();
            _mapPageItem.SetDisplayObject(Find("mapPage/MapPageItem"));

            _lockText = Find<Text>("lockText");
            _mapDes = Find<Text>("des/mapDes");
            _btnPlay = Find<Button>("btnPlay");
            _bot = Find<RectTransform>("bot");
            _btnClose = Find<Button>("bot/btnClose");
        }

        protected override void InitWindowParam()
        {
            WindowId = UIWindowId.UI_MAP_VIEW;
            Layer = WindowLayer.Middle;
        } 

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            ListenButton(_btnClose, () => WindowManager.Instance.CloseWindow(this));
            ListenButton(_btnPlay, OnSelect);

            mapPage = _mapPage.GetComponent<PageView>();
            mapPage.OnPageChanged += OnPageChanged;

            // The template page stays hidden; only its clones are added as pages.
            _mapPageItem.Hide();

            _bot.AdapterFullScreen();
            // The background stays hidden until OnPageChanged has loaded its first sprite.
            _bg.gameObject.SetActive(false);
        }

        private void OnSelect()
        {
            MapModel.Instance.SelectMap(curMap);
            WindowManager.Instance.CloseWindow(this);
            DataModelBase<PlayerModel>.Instance.ChangeTopViewVisible(true);
        }

        protected override void RegisterEvent()
        {
            base.RegisterEvent();
            MapModel.Instance.AddEventListener("MapChange", OnMapChange);
        }

        protected override void UnRegisterEvent()
        {
            base.UnRegisterEvent();

            MapModel.Instance.RemoveEventListener("MapChange", OnMapChange);
        }

        private void OnMapChange(BaseEvent a)
        {
            UpdateView();
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);

            PlayerModel.Instance.ChangeTopViewVisible(false);

            if (!_create)
            {
                CreatePage();
            }

            curMap = MapModel.Instance.GetTopMap();
            // Example: a top map of 3 pages to index 2, and UpdateView then calls
            // OnPageChanged(2), which sets curMap back to 3.
            mapPage.PageTo(curMap - 1);
            UpdateView();
        }

        private async void OnPageChanged(int page)
        {
            curMap = page + 1;

            ChapterDef cfg = MapModel.Instance.GetMapCfg(curMap);
            _mapTitle.text = LocationManager.GetLanguage(cfg.Title);
            _mapDes.text = LocationManager.GetLanguage(cfg.Description);

            // Maps above the top map are locked: lock text, formatted with the previous map's ID,
            // replaces the play button.
            bool isLock = curMap > MapModel.Instance.GetTopMap();
            _btnPlay.gameObject.SetActive(!isLock);
            _lockText.gameObject.SetActive(isLock);
            _lockText.text = LocationManager.FormatLanguage(1073, cfg.ID - 1);
            
            _bg.sprite = await ResourceManager.LoadAssetAsync<Sprite>(GameResPathUtils.GetMapSpritePath(cfg.Icon));
            _bg.gameObject.SetActive(true);
        }

        private void UpdateView()
        {
            foreach (var pageItem in _pageItems)
            {
                pageItem.UpdateView();
            }

            // Calling OnPageChanged directly redraws the labels for curMap without relying on
            // whether the PageView raises its event.
            OnPageChanged(curMap - 1);
        }

        private void CreatePage()
        {
            var maxMap = MapModel.Instance.GetMaxMap();
            // The PageView is inactive while pages are added, and it is activated once they are
            // all in place.
            mapPage.gameObject.SetActive(false);
            for (int mapId = 1; mapId <= maxMap; mapId++)
            {
                MapPageItem mapPageItem = new MapPageItem();
                GameObject go = GameObject.Instantiate(_mapPageItem.DisplayObject);
                mapPageItem.SetDisplayObject(go);
                mapPageItem.SetParent(_content);
                mapPageItem.Show(mapId);

                _pageItems.Add(mapPageItem);
                // The second argument is true only for the last map.
                mapPage.AddPage(mapPageItem.RectTransform, mapId == maxMap);
            }

            mapPage.gameObject.SetActive(true);
            _create = true;
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
