// Stand-in for UnityEngine.AudioSource: plays a clip (silently) and tells whether it still plays.
namespace UnityEngine
{
    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool mute;
        private float _startedAt = -1f;

        public bool isPlaying => _startedAt >= 0 && clip != null && (loop || Time.time - _startedAt < clip.length);

        public void Play() => _startedAt = Time.time;

        public void Stop() => _startedAt = -1f;
    }
}
