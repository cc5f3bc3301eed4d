// Stand-in for FairyGUI's GLabel (the FairyGUI UI library is not here): a component with a title.
namespace FairyGUI
{
    public partial class GLabel : GComponent
    {
        public string title { get { return text; } set { text = value; } }
    }
}
