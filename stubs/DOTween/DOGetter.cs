// Stand-in for DOTween's DG.Tweening.Core.DOGetter: reads the tweened value.
namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
}
