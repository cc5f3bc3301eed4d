// Stand-in for FairyGUI's PlayCompleteCallback (the FairyGUI UI library is not here).
namespace FairyGUI
{
    public delegate void PlayCompleteCallback();
}
