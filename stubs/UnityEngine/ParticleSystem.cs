// Stand-in for UnityEngine.ParticleSystem: an effect that plays or not.
namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
