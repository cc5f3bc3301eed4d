// Stand-in for DOTween's DG.Tweening.LoopType.
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental,
    }
}
