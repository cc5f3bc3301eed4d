/*
 * Entering the battle stage opens the battle window with the entry arguments, initialises
 * BattleManager and switches to battle music. Each update forwards to BattleManager. Exit disposes
 * it, stops sound and closes the window.
 */
namespace GameHotfix.Game
{
    public class BattleStage : StageBase
    {
        public BattleStage() : base(StageType.BattleStage)
        {
        }

        /// <summary>
        /// This is async void and StageBase.Enter calls it without awaiting, so the caller resumes
        /// before the window has opened. BattleManager.Init runs only once the window is open.
        /// </summary>
        protected override async void OnEnter(params object[] args)
        {
            await Framework.Singleton<Framework.WindowManager>.Instance.OpenWindow((uint) UIWindowId.UI_BATTLE_WINDOW, args);
            Framework.Singleton<BattleManager>.Instance.Init();
            Framework.Singleton<SoundManager>.Instance.StopAllSound();
            Framework.Singleton<SoundManager>.Instance.PlayBackGroundSound("AU_battle_music");
        }

        protected override void OnUpdate(float deltaTime)
        {
            Framework.Singleton<BattleManager>.Instance.Update(deltaTime);
        }

        protected override void OnExit()
        {
            Framework.Singleton<BattleManager>.Instance.Dispose();
            Framework.Singleton<SoundManager>.Instance.StopAllSound();
            Framework.Singleton<Framework.WindowManager>.Instance.CloseWindow((uint) UIWindowId.UI_BATTLE_WINDOW);
        }
    }
}
