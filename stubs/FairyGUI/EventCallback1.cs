// Stand-in for FairyGUI's EventCallback1 (the FairyGUI UI library is not here).
namespace FairyGUI
{
    public delegate void EventCallback1(EventContext context);
}
