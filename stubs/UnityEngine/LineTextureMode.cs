// Stand-in for UnityEngine.LineTextureMode: how a line's texture is laid along it.
namespace UnityEngine
{
    public enum LineTextureMode
    {
        Stretch = 0,
        Tile = 1,
        DistributePerSegment = 2,
        RepeatPerSegment = 3,
    }
}
