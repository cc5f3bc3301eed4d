/*
 * Shows the group-monster and boss warning banners. Each banner is loaded once from its UI prefab,
 * added to the Top window layer and cached in a static field. Every later call reactivates the
 * banner, plays the boss-coming sound and hides it after three seconds.
 */
using Cysharp.Threading.Tasks;
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public static class UIEffectMgr
    {
        private static GameObject _groupTipsObject;
        private static GameObject _bossTipObject;

        public static async void ShowGroupMonsterTip()
        {
            if (_groupTipsObject == null)
            {
                _groupTipsObject = await ResourceManager.ConstructObjAsync(ResPathUtils.GetUIPrefab("uiGroupMonsterTip"));
                Framework.Singleton<Framework.WindowManager>.Instance.AddGameObjectToStage(_groupTipsObject, WindowLayer.Top);
            }
            _groupTipsObject.SetActive(true);
            Framework.Singleton<SoundManager>.Instance.PlaySound("AU_bosscome", false, false);
            // Each call hides the banner 3000 ms after that call's own start, regardless of later
            // calls.
            await UniTask.Delay(3000);
            _groupTipsObject.SetActive(false);
        }

        public static async void ShowBossTip()
        {
            if (_bossTipObject == null)
            {
                _bossTipObject = await ResourceManager.ConstructObjAsync(ResPathUtils.GetUIPrefab("uiBossTip"));
                Framework.Singleton<Framework.WindowManager>.Instance.AddGameObjectToStage(_bossTipObject, WindowLayer.Top);
            }
            Framework.Singleton<SoundManager>.Instance.PlaySound("AU_bosscome", false, false);
            _bossTipObject.SetActive(true);
            await UniTask.Delay(3000);
            _bossTipObject.SetActive(false);
        }
    }
}
