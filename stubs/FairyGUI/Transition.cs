// Stand-in for FairyGUI's Transition (the FairyGUI UI library is not here): a named animation of a component; it has no frames here, so playing completes at once.
namespace FairyGUI
{
    public partial class Transition
    {
        public string name;
        public bool playing { get; private set; }

        public Transition(string name)
        {
            this.name = name;
        }

        public void Play(PlayCompleteCallback onComplete = null)
        {
            playing = false;
            onComplete?.Invoke();
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
