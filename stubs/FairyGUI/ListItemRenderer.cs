// Stand-in for FairyGUI's ListItemRenderer (the FairyGUI UI library is not here).
namespace FairyGUI
{
    public delegate void ListItemRenderer(int index, GObject item);
}
