// Stand-in for uGUI's UnityEngine.UI.Text: a label; the text screen prints it.
namespace UnityEngine.UI
{
    public partial class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }
}
