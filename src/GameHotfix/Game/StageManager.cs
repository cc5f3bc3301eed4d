/*
 * Holds the three stages by type and switches between them. EnterStage exits the current stage,
 * looks up the new one and enters it. Update forwards ticks only after entering has finished. Init
 * must run before EnterStage. Destroy clears the table, so Init is needed again afterwards.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameInit.Framework;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public class StageManager : Framework.Singleton<StageManager>
    {
        private Dictionary<StageType, StageBase> _dictAllStages;
        private StageType _stageType;
        private StageBase _curStageBase;
        private bool _isInit;

        public void Init()
        {
            _stageType = StageType.None;
            _dictAllStages = new Dictionary<StageType, StageBase>
            {
                { StageType.InitStage, new InitStage() },
                { StageType.HomeStage, new HomeStage() },
                { StageType.BattleStage, new BattleStage() },
            };
        }

        public bool IsBattleStage()
        {
            return _stageType == StageType.BattleStage;
        }

        public async UniTask EnterStage(StageType type, params object[] args)
        {
            // Entering the stage that is already current is ignored; after Init the current type
            // is None.
            if (type == _stageType) return;

            // Exit's task is not awaited, but its OnExit hook runs synchronously inside this call.
            _curStageBase?.Exit();

            // When the type is not registered, TryGetValue leaves _curStageBase null after the old
            // stage has already exited.
            if (!_dictAllStages.TryGetValue(type, out _curStageBase))
            {
                Logger.LogError($"StageManager.EnterStage() => 进入Stage失败，stage type:{type.ToString()}未注册!!");
                return;
            }

            _isInit = false;
            await _curStageBase.Enter(args);
            // The stage type changes only after Enter completes, so IsBattleStage stays false
            // while the battle stage is entering.
            _isInit = true;
            _stageType = type;
        }

        public void Update(float deltaTime)
        {
            if (!_isInit) return;

            _curStageBase?.Update(deltaTime);
        }

        public void Destroy()
        {
            _curStageBase?.Dispose();
            _curStageBase = null;
            _dictAllStages?.Clear();
            _dictAllStages = null;
            _isInit = false;
        }
    }
}
