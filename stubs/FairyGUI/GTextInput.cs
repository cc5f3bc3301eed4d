// Stand-in for FairyGUI's GTextInput (the FairyGUI UI library is not here): an input text; typing changes
// inputTextField and raises its onChanged.
namespace FairyGUI
{
    public partial class GTextInput : GTextField
    {
        public InputTextField inputTextField { get; private set; } = new InputTextField();

        public override string text
        {
            get { return inputTextField.text; }
            set { inputTextField.text = value; }
        }
    }
}
