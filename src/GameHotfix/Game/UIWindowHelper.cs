/*
 * Initialises WindowManager and registers one window object per UI window id, so later OpenWindow
 * and CloseWindow calls by id can find them. InitStage calls this during startup, after configs
 * and atlas info have loaded.
 */
using GameHotfix.Framework;
using WindowManager = GameHotfix.Framework.WindowManager;

namespace GameHotfix.Game
{
    public static class UIWindowHelper
    {
        public static void Init()
        {
            Framework.Singleton<WindowManager>.Instance.Init();
            RegisterUIModule((uint) UIWindowId.UI_MAIN_WINDOW, new UIMainWindow());
            RegisterUIModule((uint) UIWindowId.UI_BATTLE_WINDOW, new UIBattleWindow());
            RegisterUIModule((uint) UIWindowId.UI_TOP_VIEW, new UITopViewWindow());
            RegisterUIModule((uint) UIWindowId.UI_MAP_VIEW, new UIMapViewWindow());
            RegisterUIModule((uint) UIWindowId.UI_LEVEL_BOX, new UILevelBoxWindow());
            RegisterUIModule((uint) UIWindowId.UI_GUIDE, new UIGuideWindow());
        }
        
        /// <summary>
        /// Each window is registered under its id cast to uint, which is the key type OpenWindow
        /// and CloseWindow callers also pass.
        /// </summary>
        private static void RegisterUIModule(uint moduleId, UIWindowBase uiWindowBase)
        {
            Framework.Singleton<WindowManager>.Instance.RegisterWindow(moduleId, uiWindowBase);
        }
        
    }
}
