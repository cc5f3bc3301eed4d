using GameInit.Framework;

namespace GameHotfix.Game
{
    public class HomeStage : StageBase
    {
        public HomeStage() : base(StageType.HomeStage)
        {
        }

        /// <summary>
        /// Opens the home window first, then starts the music and fades the loading screen out over
        /// 3 seconds.
        /// </summary>
        protected override async void OnEnter(params object[] args)
        {
            await Framework.Singleton<Framework.WindowManager>.Instance.OpenWindow((uint) UIWindowId.UI_MAIN_WINDOW);
            // The currency bar over the home screen; registered with the other windows.
            await Framework.Singleton<Framework.WindowManager>.Instance.OpenWindow(UIWindowId.UI_TOP_VIEW);
            Framework.Singleton<SoundManager>.Instance.PlayBackGroundSound("AU_home_music");
            Framework.DataModelBase<AnalyticsModel>.Instance.TrackHomeScene();
            Singleton<LoadingManager>.Instance.HideLoading(false, 3f);
        }

        /// <summary>
        /// Closes the home window and hides the loading screen (a 0.5 second fade).
        /// </summary>
        protected override void OnExit()
        {
            Framework.Singleton<SoundManager>.Instance.StopAllSound();
            Framework.Singleton<Framework.WindowManager>.Instance.CloseWindow((uint) UIWindowId.UI_MAIN_WINDOW);
            Framework.Singleton<Framework.WindowManager>.Instance.CloseWindow((uint) UIWindowId.UI_LEVEL_BOX);
            Singleton<LoadingManager>.Instance.HideLoading(true, 0.5f);
        }
    }
}
