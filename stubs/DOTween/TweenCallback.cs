// Stand-in for DOTween's DG.Tweening.TweenCallback.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
