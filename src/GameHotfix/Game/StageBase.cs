/*
 * Base class for game stages. Enter, Exit and Update forward to overridable hooks. Enter and Exit
 * are async UniTask wrappers around synchronous hooks, so their tasks complete as soon as the hook
 * returns. That holds even when a subclass declares its hook async void.
 */
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;

namespace GameHotfix.Game
{
    public abstract class StageBase : IDispose
    {
        private StageType _stageType;

        protected abstract void OnExit();
        protected abstract void OnEnter(params object[] args);

        protected StageBase(StageType type)
        {
            _stageType = type;
        }

        public async UniTask Enter(params object[] args)
        {
            OnEnter(args);
        }

        public async UniTask Exit()
        {
            OnExit();
        }

        public void Update(float deltaTime)
        {
            OnUpdate(deltaTime);
        }

        protected virtual void OnUpdate(float deltaTime)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
