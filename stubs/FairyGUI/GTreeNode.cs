// Stand-in for FairyGUI's GTreeNode (the FairyGUI UI library is not here): a node of a GTree; a folder node can hold
// children and be expanded.
using System.Collections.Generic;

namespace FairyGUI
{
    public partial class GTreeNode
    {
        public object data;
        public GTreeNode parent { get; private set; }
        public GTree tree { get; private set; }
        public GComponent cell { get; internal set; }
        public bool isFolder { get; private set; }
        readonly List<GTreeNode> children = new List<GTreeNode>();
        bool _expanded;

        public GTreeNode(bool hasChild)
        {
            isFolder = hasChild;
        }

        public int numChildren => children.Count;

        public GTreeNode GetChildAt(int index) => children[index];

        /// <summary>
        /// The flag changes first, then the tree is told (treeNodeWillExpand) and shows the change.
        /// </summary>
        public bool expanded
        {
            get { return _expanded; }
            set
            {
                if (!isFolder || _expanded == value) return;
                _expanded = value;
                if (tree == null) return;
                tree.treeNodeWillExpand?.Invoke(this, value);
                tree.Refresh();
            }
        }

        public GTreeNode AddChild(GTreeNode child)
        {
            child.parent = this;
            children.Add(child);
            child.SetTree(tree);
            tree?.Refresh();
            return child;
        }

        internal void SetTree(GTree value)
        {
            tree = value;
            foreach (var c in children) c.SetTree(value);
        }
    }
}
