// Stand-in for DOTween's DG.Tweening.Core.DOSetter: writes the tweened value.
namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}
