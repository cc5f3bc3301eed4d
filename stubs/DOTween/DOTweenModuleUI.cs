// Stand-in for DOTween's DG.Tweening.DOTweenModuleUI: fading a uGUI graphic.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static partial class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener(target, duration, () =>
            {
                float from = target.color.a;
                return (t, loop) =>
                {
                    var c = target.color;
                    c.a = from + (endValue - from) * t;
                    target.color = c;
                };
            }));
        }
    }
}
