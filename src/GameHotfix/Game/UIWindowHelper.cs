using GameHotfix.Framework;
using WindowManager = GameHotfix.Framework.WindowManager;

namespace GameHotfix.Game
{
    public static class UIWindowHelper
    {
        /// <summary>
        /// The window manager is initialised first, then each window id is registered with its
        /// window object.
        /// </summary>
        public static void Init()
        {
            Framework.Singleton<WindowManager>.Instance.Init();
            RegisterUIModule((uint) WindowEnum.HomeWindow, new UIMainWindow());
            RegisterUIModule((uint) WindowEnum.BattleWindow, new UIBattleWindow());
            RegisterUIModule((uint) WindowEnum.TopViewWindow, new UITopViewWindow());
            RegisterUIModule((uint) WindowEnum.MapViewWindow, new UIMapViewWindow());
            RegisterUIModule((uint) WindowEnum.LevelBoxWindow, new UILevelBoxWindow());
            RegisterUIModule((uint) WindowEnum.GuideWindow, new UIGuideWindow());
        }
        
        private static void RegisterUIModule(uint moduleId, UIWindowBase uiWindowBase)
        {
            Framework.Singleton<WindowManager>.Instance.RegisterWindow(moduleId, uiWindowBase);
        }
        
    }
}
