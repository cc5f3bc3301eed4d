// Stand-in for FairyGUI's EventCallback0 (the FairyGUI UI library is not here).
namespace FairyGUI
{
    public delegate void EventCallback0();
}
