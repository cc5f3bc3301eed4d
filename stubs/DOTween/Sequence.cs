// Stand-in for DOTween's DG.Tweening.Sequence: tweens, callbacks and intervals laid on one time line.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed partial class Sequence : Tween
    {
        private class Item
        {
            public float At;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Done;
        }

        private readonly List<Item> _items = new List<Item>();
        private float _lastStart;
        private float _time;
        private int _loop = -1;

        public Sequence()
        {
            ease = Ease.Linear;
        }

        private Sequence Add(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                DOTween.Detach(tween);
                tween.owner = this;
                // Infinite loops make this infinite here, while DOTween ignores infinite loops
                // inside a Sequence.
                duration = Math.Max(duration, at + tween.FullDuration);
            }
            else duration = Math.Max(duration, at);
            _items.Add(new Item { At = at, Tween = tween, Callback = callback });
            return this;
        }

        public Sequence Append(Tween tween)
        {
            _lastStart = duration;
            return Add(duration, tween, null);
        }

        public Sequence Join(Tween tween) => Add(_lastStart, tween, null);

        public Sequence Insert(float at, Tween tween) => Add(at, tween, null);

        public Sequence AppendCallback(TweenCallback callback)
        {
            _lastStart = duration;
            return Add(duration, null, callback);
        }

        public Sequence InsertCallback(float at, TweenCallback callback) => Add(at, null, callback);

        public Sequence AppendInterval(float interval)
        {
            _lastStart = duration;
            duration += interval;
            return this;
        }

        protected override void Apply(float t, int loop)
        {
            // DOTween replays nested tweens on each loop. Here a finished nested tween stays
            // inactive, so later loops only fire the callbacks again.
            if (loop != _loop)
            {
                _loop = loop;
                _time = 0;
                foreach (var item in _items) item.Done = false;
            }
            float now = t * duration;
            float dt = now - _time;
            _time = now;
            for (int i = 0; i < _items.Count && active; i++)
            {
                var item = _items[i];
                if (item.Done || now < item.At) continue;
                if (item.Callback != null)
                {
                    item.Done = true;
                    item.Callback();
                }
                else if (item.Tween != null)
                {
                    float step = Math.Min(dt, now - item.At);
                    if (!item.Tween.Advance(step <= 0 ? 0 : step)) item.Done = true;
                }
            }
        }
    }
}
