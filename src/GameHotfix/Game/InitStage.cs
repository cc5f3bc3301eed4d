/*
 * Runs the startup stage. Entering it moves the loading bar, registers every config table by name,
 * then awaits config loading, localisation and fonts, and sprite atlas info in turn. After that it
 * initialises local data, the window registry and data models, and finally switches to the home
 * stage. Each await finishes before the next step starts. Leaving the stage pushes the loading bar
 * further.
 */
using GameInit.Framework;

namespace GameHotfix.Game
{
    public class InitStage : StageBase
    {
        public InitStage() : base(StageType.InitStage)
        {
        }

        /// <summary>
        /// Because this is async void, StageBase.Enter returns at the first await, and StageManager
        /// marks InitStage as entered while this chain is still loading.
        /// </summary>
        protected override async void OnEnter(params object[] args)
        {
            // Advances the loading bar to 0.5 before any loading starts; OnExit later moves it to
            // 0.8.
            Singleton<LoadingManager>.Instance.UpdateProgress(0.5f, false, 1.5f);
            SDKModel.Init();
            // Registers the tables synchronously, so they are all added before LoadConfig is
            // awaited.
            AddConfig();
            await Framework.Singleton<Framework.ConfigManager>.Instance.LoadConfig();
            await LocationManager.LoadConfigAndFontAsync();
            await Singleton<SpriteAtlasMgr>.Instance.ReloadAtlasInfo();
            // These steps run only after configs, text and atlas info have loaded, since each of
            // those steps is awaited.
            LocalDataManager.Init();
            // Registers the UI windows that the home stage opens by id once this chain finishes.
            UIWindowHelper.Init();
            Framework.DataModelBase<HeroModel>.Instance.Init();
            Framework.DataModelBase<ShopModel>.Instance.Init();
            Framework.DataModelBase<AnalyticsModel>.Instance.TrackLogin();
            Framework.DataModelBase<GuideModel>.Instance.Init();
            // Switching to HomeStage first runs this stage's OnExit through StageManager's Exit
            // call.
            await Framework.Singleton<StageManager>.Instance.EnterStage(StageType.HomeStage);
        }

        /// <summary>
        /// Registers one config object per table name with ConfigManager. A new table needs a line
        /// here with its name and config class, or LoadConfig will not know about it.
        /// </summary>
        private void AddConfig()
        {
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Equipment", new EquipmentConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("EquipLevelUp", new EquipLevelUpConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Attribution", new AttributionConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Item", new ItemConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Hero", new HeroConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Talent", new TalentConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Shop", new ShopConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("ShopGoods", new ShopGoodsConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("ShopRaffle", new ShopRaffleConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Constant", new ConstantConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("UserLevel", new UserLevelConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Random", new RandomConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("LevelBox", new LevelBoxConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("BattleLevel", new BattleLevelConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Guide", new GuideConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Chapter", new ChapterConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("ChapterMonsterRefresh", new ChapterMonsterRefreshConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Monster", new MonsterConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Skill", new SkillConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("SkillLevel", new SkillLevelConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("SkillTalent", new SkillTalentConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Effect", new EffectConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("SoundVol", new SoundVolConfig());
            Framework.Singleton<Framework.ConfigManager>.Instance.AddConfig("Buff", new BuffConfig());
        }

        protected override void OnExit()
        {
            // Runs when StageManager leaves this stage for HomeStage, so the bar reaches 0.8 as
            // the home screen starts loading.
            Singleton<LoadingManager>.Instance.UpdateProgress(0.8f, false, 1.5f);
        }
    }
}
