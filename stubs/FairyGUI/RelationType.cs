// Stand-in for FairyGUI's RelationType (the FairyGUI UI library is not here).
namespace FairyGUI
{
    public enum RelationType
    {
        Width,
        Height,
        Size,
    }
}
