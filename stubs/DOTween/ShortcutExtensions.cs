// Stand-in for DOTween's DG.Tweening.ShortcutExtensions: tweens of a transform's position, scale and
// rotation, and killing/completing a component's tweens.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        private static Tweener Vector(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
        {
            return DOTween.Play(new Tweener(target, duration, () =>
            {
                Vector3 from = get(), to = end(from);
                return (t, loop) => set(from + (to - from) * t);
            }));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, duration, () => target.localScale, v => target.localScale = v, _ => endValue);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Snapping is ignored here and in the shortcuts below, while DOTween rounds to whole
        /// values when it is set.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, duration, () => target.localPosition, v => target.localPosition = v, _ => endValue);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Vector(target, duration, () => target.localPosition, v => target.localPosition = v, f => new Vector3(endValue, f.y, f.z));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Vector(target, duration, () => target.localPosition, v => target.localPosition = v, f => new Vector3(f.x, endValue, f.z));
        }

        /// <summary>
        /// The mode is ignored and each Euler angle is lerped, so going from 350 to 10 turns the
        /// long way, unlike DOTween's shortest turn.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Vector(target, duration, () => target.eulerAngles, v => target.eulerAngles = v, _ => endValue);
        }

        /// <summary>Shakes the local position about where it was, settling back there at the end.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // Randomness, snapping and the z strength are ignored, so this is a fading sine wave
            // rather than DOTween's random shake.
            return DOTween.Play(new Tweener(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return (t, loop) =>
                {
                    float fade = fadeOut ? 1f - t : 1f;
                    float wave = (float)Math.Sin(t * Math.PI * 2 * vibrato) * fade;
                    target.localPosition = t >= 1f ? from : from + new Vector3(strength.x * wave, strength.y * wave, 0);
                };
            }));
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOComplete(this Component target)
        {
            return DOTween.Complete(target);
        }
    }
}
