// Stand-in for DOTween's DG.Tweening.RotateMode.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd,
    }
}
