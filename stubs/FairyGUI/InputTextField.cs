// Stand-in for FairyGUI's InputTextField (the FairyGUI UI library is not here): the editable text behind a GTextInput.
namespace FairyGUI
{
    public partial class InputTextField : DisplayObject
    {
        string _text = "";
        public EventListener onChanged { get; private set; }

        public InputTextField() : base("InputTextField")
        {
            onChanged = new EventListener(this, "onChanged");
        }

        public string text
        {
            get { return _text; }
            set { _text = value ?? ""; }
        }
    }
}
