using GameHotfix.Game;
using UnityEngine;

namespace GameHotfix
{
    /// <summary>
    /// Floating tips over the screen, shown by one UITip made under TipRoot on first use.
    /// </summary>
    public static class UITipView
    {
        public static RectTransform TipRoot;

        private static UITip _tip;
        private static bool _loading;

        public static async void AddTips(int languageId)
        {
            var text = LocationManager.GetLanguage(languageId);
            if (_tip == null)
            {
                if (_loading) return;
                _loading = true;
                _tip = await Framework.UIBaseView.AddToParent<UITip>(ResPathUtils.GetUIPrefab("uiTip"), TipRoot);
                _loading = false;
            }
            _tip.Show(text);
        }
    }
}
