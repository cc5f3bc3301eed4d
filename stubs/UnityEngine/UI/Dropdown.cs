// Stand-in for uGUI's UnityEngine.UI.Dropdown: a list of options; onValueChanged carries the picked option's index.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
    }
}
