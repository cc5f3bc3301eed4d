// Stand-in for DOTween's DG.Tweening.DOVirtual: tweens a value that is only handed to a callback.
using System;

namespace DG.Tweening
{
    public static partial class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, Action<float> onVirtualUpdate)
        {
            return DOTween.To(() => from, v => onVirtualUpdate(v), to, duration);
        }
    }
}
