// Stand-in for uGUI's UnityEngine.UI.InputField: an editable text.
namespace UnityEngine.UI
{
    public partial class InputField : Selectable
    {
        public string text = "";
    }
}
