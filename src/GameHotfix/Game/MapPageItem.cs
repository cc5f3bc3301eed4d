/*
 * Shows one map page. Refresh stores the map id from the first argument. UpdateView must run
 * afterwards: it looks up the map config, sets the lock state and loads the map sprite
 * asynchronously.
 */
using System;
using DG.Tweening;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class MapPageItem : UIBaseView
    {
        Image _mapImg;
        GameObject _lock;
        int _mapId;

        protected override void ParseComponent()
        {
            _mapImg = Find<Image>("content/mapImg");
            _lock = Find("content/mapImg/lock");
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            _mapId = (int)arg[0];
        }

        public async void UpdateView()
        {
            // A zero id means Refresh has not supplied a map yet, so nothing is drawn.
            if (_mapId == 0) return;
            var mapCfg = DataModelBase<MapModel>.Instance.GetMapCfg(_mapId);
            if (mapCfg == null) return;
            // A map is locked when its id exceeds the top map reached. For example, with top map
            // 3, map 4 is grey and locked while map 3 is not.
            bool isLock = _mapId > DataModelBase<MapModel>.Instance.GetTopMap();
            _lock.gameObject.SetActive(isLock);
            _mapImg.color = isLock ? Color.gray : Color.white;
            _mapImg.sprite = await ResourceManager.LoadAssetAsync<Sprite>(GameResPathUtils.GetMapSpritePath(mapCfg.MapImg));
        }
    }
}
