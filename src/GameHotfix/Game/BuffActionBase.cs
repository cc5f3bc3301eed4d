/*
 * Runs the shared lifecycle of a buff on one fighter. Start stores the data and resets the timers.
 * Each update first runs the interval timer, which calls the subclass's OnBuffTrigger, and then
 * the duration timer, which hands the buff back to the fighter for removal. Disposal detaches the
 * effect and calls RemoveBuffEffect while _fighter and _buffData are still set.
 */
using GameHotfix.Framework;
using GameInit.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// Buff行为基类
    /// </summary>
    public abstract class BuffActionBase : UpdateBase
    {
        protected FighterUnit _fighter;
        protected BuffData _buffData;
        /// <summary>
        /// Stays true from Start until a one-shot buff (EffectType 0) has fired once.
        /// </summary>
        private bool _isCheckInterval;
        private float _interval;
        private float _durationTime;

        protected abstract void OnBuffTrigger();

        public BuffData Data => _buffData;

        protected BuffActionBase(FighterUnit fighterUnit)
        {
            _fighter = fighterUnit;
        }

        public virtual void Start(BuffData data)
        {
            // A later Start refreshes the buff: the new data replaces the old and its timing restarts.
            if (!_isInitialed) OnInitialize();
            _buffData = data;
            _isCheckInterval = true;
            _interval = 0;
            _durationTime = 0;
            if (_buffData.Sound.IsValid())
                Singleton<SoundManager>.Instance.PlaySound(_buffData.Sound, false, false);
        }

        protected virtual void AddEffect()
        {
            if (_buffData.Effect.IsValid()) _fighter.AddEffect(_buffData.Effect);
        }

        protected virtual void RemoveEffect()
        {
            if (_buffData.Effect.IsValid()) _fighter.RemoveEffect(_buffData.Effect);
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (_isCheckInterval) CheckBuffInterval(deltaTime);
            // A negative DurationTime means no time limit, so only the interval timer runs.
            if (_buffData == null || _buffData.DurationTime < 0) return;
            CheckDurationTime(deltaTime);
        }

        protected override void OnDispose()
        {
            // Both undo steps come before the fields are cleared, because both read _fighter and
            // _buffData.
            RemoveEffect();
            RemoveBuffEffect();
            _fighter = null;
            _buffData = null;
            base.OnDispose();
        }

        protected virtual void CheckBuffInterval(float deltaTime)
        {
            _interval += deltaTime;
            // An Interval of 0 fires on the first update. A repeating buff restarts from 0 and
            // drops the overshoot: with Interval 1 and 0.6-second frames, it fires at 1.2 and then
            // at 2.4.
            if (_interval < _buffData.Interval) return;
            OnBuffTrigger();
            if (_buffData.EffectType == 0)
                _isCheckInterval = false;
            else
                _interval = 0;
        }

        private void CheckDurationTime(float deltaTime)
        {
            _durationTime += deltaTime;
            if (_durationTime < _buffData.DurationTime) return;
            OnBuffEnd();
        }

        protected virtual void OnBuffEnd()
        {
            // Ends the buff by passing its data to the fighter's RemoveBuff.
            _fighter.RemoveBuff(_buffData);
        }

        protected virtual void RemoveBuffEffect()
        {
        }
    }
}
