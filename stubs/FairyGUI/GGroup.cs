// Stand-in for FairyGUI's GGroup (the FairyGUI UI library is not here): a group of siblings.
namespace FairyGUI
{
    public partial class GGroup : GObject
    {
    }
}
