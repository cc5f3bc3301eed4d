// Stand-in for FairyGUI's GTextInput (the FairyGUI UI library is not here): an input text.
namespace FairyGUI
{
    public partial class GTextInput : GTextField
    {
    }
}
