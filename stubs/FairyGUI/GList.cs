// Stand-in for FairyGUI's GList (the FairyGUI UI library is not here): a scrolling component whose children are items
// made from defaultItem; numItems makes or drops items and has itemRenderer fill each; clicking an item selects it.
namespace FairyGUI
{
    public partial class GList : GComponent
    {
        public string defaultItem;
        public ListItemRenderer itemRenderer;
        public ListSelectionMode selectionMode = ListSelectionMode.Single;
        public EventListener onClickItem { get; private set; }
        public bool isVirtual { get; private set; }
        int _selectedIndex = -1;
        int _numItems;

        public GList()
        {
            onClickItem = new EventListener(this, "onClickItem");
            scrollPane = new ScrollPane(this);
        }

        /// <summary>
        /// Only the flag is set in this stub, while FairyGUI makes a virtual list create and reuse
        /// just the items in view.
        /// </summary>
        public void SetVirtual()
        {
            isVirtual = true;
        }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value >= 0 && value < _numItems ? value : -1; }
        }

        public int numItems
        {
            get { return _numItems; }
            set
            {
                _numItems = value;
                while (numChildren > value)
                {
                    RemoveChild(GetChildAt(numChildren - 1), true);
                }
                while (numChildren < value)
                {
                    var item = UIPackage.CreateObjectFromURL(defaultItem) ?? new GComponent();
                    item.onClick.Add(() => OnClickItem(item));
                    AddChild(item);
                }
                // Items are always stacked top to bottom at x 0 here, where FairyGUI places them
                // by the list's layout settings.
                float y = 0;
                for (int i = 0; i < value; i++)
                {
                    var item = GetChildAt(i);
                    item.SetXY(0, y);
                    y += item.height;
                    itemRenderer?.Invoke(i, item);
                }
                if (_selectedIndex >= value) _selectedIndex = -1;
            }
        }

        internal void OnClickItem(GObject item)
        {
            if (selectionMode != ListSelectionMode.None)
            {
                _selectedIndex = GetChildIndex(item);
            }
            onClickItem.Call(item);
        }

        public void ScrollToView(int index)
        {
            if (index < 0 || index >= numChildren) return;
            var item = GetChildAt(index);
            if (item.y < scrollPane.posY) scrollPane.posY = item.y;
            else if (item.y + item.height > scrollPane.posY + height) scrollPane.posY = item.y + item.height - height;
        }
    }
}
