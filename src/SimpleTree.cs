/*
 * Builds a two-level GTree. CreateNode level 1 adds a folder under the root, and level 2 adds a
 * leaf under the latest folder. Expanding a folder collapses all other folders through
 * treeNodeWillExpand. The click handler and the renderer are passed straight to the tree.
 */
using System.Collections.Generic;
using FairyGUI;


public class SimpleTree
{
    private GTree typeTree;
    private GTreeNode treeRoot;
    private List<GTreeNode> nodes = new List<GTreeNode>();//根节点
    private List<GTreeNode> leafs = new List<GTreeNode>();//枝节点

    public SimpleTree(GTree _tree, EventCallback1 OnSelectLeaf, GTree.TreeNodeRenderDelegate OnTreeRender)
    {
        typeTree = _tree;
        typeTree.onClickItem.Add(OnSelectLeaf);
        typeTree.treeNodeRender = OnTreeRender;
        typeTree.treeNodeWillExpand = OnExpandClick;
        treeRoot = typeTree.rootNode;
    }

    /// <summary>
    /// 获得选择的数据
    /// </summary>
    /// <returns></returns>
    public object GetSelectData()
    {
        return typeTree.GetSelectedNode().data;
    }

    public GTree GetTree()
    {
        return typeTree;
    }

    public List<GTreeNode> GetLeafs()
    {
        return leafs;
    }

    /// <summary>
    /// 创建节点
    /// </summary>
    /// <param name="_lv"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public GTreeNode CreateNode(int _lv, object data)
    {
        GTreeNode go = null;
        // Any level other than 1 or 2 adds nothing and returns null.
        if (_lv == 1)
        {
            go = new GTreeNode(true);
            go.data = data;//设置根节点数据
            treeRoot.AddChild(go);
            nodes.Add(go);
        }
        else if (_lv == 2)
        {
            go = new GTreeNode(false);
            go.data = data;
            // A level-2 node created before any folder is returned but neither attached nor
            // recorded in leafs.
            if (nodes.Count > 0)
            {
                nodes[nodes.Count - 1].AddChild(go);
                leafs.Add(go);
            }
        }

        return go;
    }

    private void OnExpandClick(GTreeNode node, bool expand)
    {
        // Only expansion closes the other folders; collapsing a folder changes nothing else.
        if (expand)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                // The expanding node is set true and every other folder false.
                nodes[i].expanded = nodes[i] == node;
            }
        }
    }

   
}
