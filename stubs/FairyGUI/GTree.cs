// Stand-in for FairyGUI's GTree (the FairyGUI UI library is not here): a list whose items are the shown nodes of a
// tree (the children of expanded nodes, depth first), each a cell made from defaultItem and filled by treeNodeRender;
// clicking a folder's cell expands or collapses it.
namespace FairyGUI
{
    public partial class GTree : GList
    {
        public delegate void TreeNodeRenderDelegate(GTreeNode node, GComponent obj);
        public delegate void TreeNodeWillExpandDelegate(GTreeNode node, bool expand);

        public TreeNodeRenderDelegate treeNodeRender;
        public TreeNodeWillExpandDelegate treeNodeWillExpand;
        public GTreeNode rootNode { get; private set; }

        public GTree()
        {
            rootNode = new GTreeNode(true);
            rootNode.SetTree(this);
            rootNode.expanded = true;
        }

        public GTreeNode GetSelectedNode()
        {
            return selectedIndex >= 0 ? (GTreeNode)GetChildAt(selectedIndex).data : null;
        }

        internal void Refresh()
        {
            var selected = GetSelectedNode();
            RemoveChildren(0, -1, true);
            AddCells(rootNode);
            selectedIndex = selected?.cell != null && !selected.cell.isDisposed ? GetChildIndex(selected.cell) : -1;
        }

        void AddCells(GTreeNode node)
        {
            for (int i = 0; i < node.numChildren; i++)
            {
                var child = node.GetChildAt(i);
                var cell = UIPackage.CreateObjectFromURL(defaultItem) as GComponent ?? new GComponent();
                cell.data = child;
                cell.onClick.Add(() =>
                {
                    OnClickItem(cell);
                    if (child.isFolder) child.expanded = !child.expanded;
                });
                cell.y = numChildren == 0 ? 0 : GetChildAt(numChildren - 1).y + GetChildAt(numChildren - 1).height;
                AddChild(cell);
                child.cell = cell;
                treeNodeRender?.Invoke(child, cell);
                if (child.isFolder && child.expanded) AddCells(child);
            }
        }
    }
}
