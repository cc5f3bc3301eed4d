// Stand-in for FairyGUI's GTextField (the FairyGUI UI library is not here): a text.
namespace FairyGUI
{
    public partial class GTextField : GObject
    {
    }
}
