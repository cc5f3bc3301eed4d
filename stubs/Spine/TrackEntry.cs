// Stand-in for Spine's Spine.TrackEntry: one animation playing on a track.
namespace Spine
{
    public partial class TrackEntry
    {
        public int TrackIndex;
        public string AnimationName;
        public bool Loop;
    }
}
