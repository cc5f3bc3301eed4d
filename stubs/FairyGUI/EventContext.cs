// Stand-in for FairyGUI's EventContext (the FairyGUI UI library is not here): what a listener gets.
namespace FairyGUI
{
    public partial class EventContext
    {
        public object sender;
        public string type;
        public object data;
        public bool isPropagationStopped { get; private set; }

        public void StopPropagation()
        {
            isPropagationStopped = true;
        }
    }
}
