// Stand-in for UnityEngine.AudioClip: a sound; the sound files are not here, so each clip is silent
// and lasts a second.
namespace UnityEngine
{
    public partial class AudioClip : Object
    {
        public float length = 1f;
    }
}
