// Stand-in for FairyGUI's ListSelectionMode (the FairyGUI UI library is not here).
namespace FairyGUI
{
    public enum ListSelectionMode
    {
        Single,
        Multiple,
        Multiple_SingleClick,
        None,
    }
}
