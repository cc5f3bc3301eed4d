// Stand-in for DOTween's DG.Tweening.DOTween: makes sequences, kills tweens by target, and runs the
// live tweens when the host calls Tick once a frame.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static partial class DOTween
    {
        private static readonly List<Tween> Live = new List<Tween>();

        public static Sequence Sequence()
        {
            var seq = new Sequence();
            Live.Add(seq);
            return seq;
        }

        /// <summary>Starts a tween made by a shortcut.</summary>
        public static T Play<T>(T tween) where T : Tween
        {
            Live.Add(tween);
            return tween;
        }

        internal static void Detach(Tween tween) => Live.Remove(tween);

        /// <summary>Tweens a float from the getter's value at start to <paramref name="endValue"/>.</summary>
        public static Tweener To(Core.DOGetter<float> getter, Core.DOSetter<float> setter, float endValue, float duration)
        {
            return Play(new Tweener(null, duration, () =>
            {
                float from = getter();
                return (t, loop) => setter(from + (endValue - from) * t);
            }));
        }

        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (var t in Live.ToArray())
            {
                if (t.active && Equals(t.target, target))
                {
                    t.Kill(complete);
                    n++;
                }
            }
            return n;
        }

        public static int Complete(object target)
        {
            int n = 0;
            foreach (var t in Live.ToArray())
            {
                if (t.active && Equals(t.target, target))
                {
                    t.Complete();
                    n++;
                }
            }
            return n;
        }

        /// <summary>Moves every live tween on by <paramref name="deltaTime"/> seconds.</summary>
        public static void Tick(float deltaTime)
        {
            foreach (var t in Live.ToArray())
                if (!t.Advance(deltaTime)) Live.Remove(t);
        }
    }
}
