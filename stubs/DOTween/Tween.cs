// Stand-in for DOTween's DG.Tweening.Tween: a timed animation that the host's DOTween.Tick moves on.
using System;

namespace DG.Tweening
{
    public abstract partial class Tween
    {
        public object target;
        public float duration;
        public float delay;
        public int loops = 1;
        public LoopType loopType;
        public Ease ease = Ease.OutQuad;
        /// <summary>
        /// The flag is only stored, since nothing here reads it; DOTween runs such tweens on
        /// unscaled time.
        /// </summary>
        public bool isIndependentUpdate;
        public TweenCallback onComplete;
        public TweenCallback onUpdate;
        public bool active = true;

        internal Sequence owner;
        private float _elapsed;
        private int _completedLoops;
        private bool _started;

        public bool IsActive() => active;

        public bool IsPlaying() => active && !_paused;

        private bool _paused;

        internal void Pause(bool pause) => _paused = pause;

        /// <summary>Called once when the tween starts running (after its delay).</summary>
        protected virtual void OnStart() { }

        /// <summary>Puts the tween at its eased position <paramref name="t"/> (0..1) of loop <paramref name="loop"/>.</summary>
        protected abstract void Apply(float t, int loop);

        /// <summary>Moves the tween on by <paramref name="dt"/> seconds; false once it has finished.</summary>
        internal bool Advance(float dt)
        {
            if (!active) return false;
            if (_paused) return true;
            _elapsed += dt;
            if (_elapsed < delay) return true;
            if (!_started)
            {
                _started = true;
                OnStart();
            }
            float time = _elapsed - delay;
            while (true)
            {
                float local = duration <= 0 ? 1f : Math.Min(time - _completedLoops * duration, duration) / duration;
                // Incremental loops replay like Restart here, while DOTween adds each loop's
                // change onto the last one.
                bool back = loopType == LoopType.Yoyo && _completedLoops % 2 == 1;
                Apply(Evaluate(back ? 1f - local : local), _completedLoops);
                onUpdate?.Invoke();
                if (!active) return false;
                if (local < 1f) return true;
                _completedLoops++;
                if (loops >= 0 && _completedLoops >= loops)
                {
                    active = false;
                    onComplete?.Invoke();
                    return false;
                }
                if (duration <= 0 && loops < 0) return true;
            }
        }

        internal float FullDuration => delay + (loops < 0 ? float.PositiveInfinity : duration * loops);

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2;
                default: return 1f - (1f - t) * (1f - t);
            }
        }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) Complete();
            active = false;
        }

        public void Complete()
        {
            if (!active) return;
            // Here a tween with infinite loops is killed without calling onComplete, while
            // DOTween's Complete leaves such tweens alone.
            if (loops < 0)
            {
                active = false;
                return;
            }
            Advance(float.MaxValue / 4);
        }

        public void Play() => _paused = false;
    }
}
