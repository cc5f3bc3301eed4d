// Stand-in for FairyGUI's GButton (the FairyGUI UI library is not here): a clickable component; selected toggles for check buttons.
namespace FairyGUI
{
    public partial class GButton : GComponent
    {
        public bool selected;
        public string title { get { return text; } set { text = value; } }
    }
}
