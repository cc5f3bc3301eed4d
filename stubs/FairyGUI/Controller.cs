// Stand-in for FairyGUI's Controller (the FairyGUI UI library is not here): a named page switch of a component.
namespace FairyGUI
{
    public partial class Controller
    {
        public string name;
        public int pageCount;
        int _selectedIndex;
        public EventListener onChanged { get; private set; }

        public Controller(string name, int pageCount)
        {
            this.name = name;
            this.pageCount = pageCount;
            onChanged = new EventListener(this, "onChanged");
        }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value) return;
                _selectedIndex = value;
                onChanged.Call();
            }
        }
    }
}
