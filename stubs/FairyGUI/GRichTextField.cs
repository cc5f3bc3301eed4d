// Stand-in for FairyGUI's GRichTextField (the FairyGUI UI library is not here): a rich text.
namespace FairyGUI
{
    public partial class GRichTextField : GTextField
    {
    }
}
