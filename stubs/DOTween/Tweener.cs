// Stand-in for DOTween's DG.Tweening.Tweener: tweens one value from where it is at start to an end value.
using System;

namespace DG.Tweening
{
    public partial class Tweener : Tween
    {
        private readonly Func<Action<float, int>> _begin;
        private Action<float, int> _apply;

        /// <param name="begin">Reads the start value when the tween starts and gives the setter for a position.</param>
        public Tweener(object target, float duration, Func<Action<float, int>> begin)
        {
            this.target = target;
            this.duration = duration;
            _begin = begin;
        }

        protected override void OnStart()
        {
            _apply = _begin();
        }

        protected override void Apply(float t, int loop)
        {
            _apply?.Invoke(t, loop);
        }
    }
}
