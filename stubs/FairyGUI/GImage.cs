// Stand-in for FairyGUI's GImage (the FairyGUI UI library is not here): an image.
namespace FairyGUI
{
    public partial class GImage : GObject
    {
    }
}
