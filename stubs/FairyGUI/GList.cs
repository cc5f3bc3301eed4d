// Stand-in for FairyGUI's GList (the FairyGUI UI library is not here): a component whose children are list items.
namespace FairyGUI
{
    public partial class GList : GComponent
    {
    }
}
