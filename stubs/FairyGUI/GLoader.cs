// Stand-in for FairyGUI's GLoader (the FairyGUI UI library is not here): shows a resource by url.
namespace FairyGUI
{
    public partial class GLoader : GObject
    {
    }
}
