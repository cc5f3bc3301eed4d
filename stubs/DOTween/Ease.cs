// Stand-in for DOTween's DG.Tweening.Ease (the asset is not here): the easing curves used.
namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
    }
}
