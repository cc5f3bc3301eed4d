// Stand-in for Spine's Spine.AnimationState: which animation each track plays.
using System.Collections.Generic;

namespace Spine
{
    public partial class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> _tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { TrackIndex = trackIndex, AnimationName = animationName, Loop = loop };
            _tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>
        /// Clears the track at once and ignores mixDuration, whereas Spine mixes out through an
        /// empty-animation entry.
        /// </summary>
        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            _tracks.Remove(trackIndex);
            return new TrackEntry { TrackIndex = trackIndex };
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            _tracks.TryGetValue(trackIndex, out var entry);
            return entry;
        }
    }
}
