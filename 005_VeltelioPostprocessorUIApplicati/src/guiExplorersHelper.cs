using Veltelio.Postprocessor.Controls.TreeView;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{

    public static class guiExplorersHelper
    {
        /// <summary>
        /// Selects the node with the same Tag as the passed in node.
        /// </summary>
        /// <param name="a_node">The node with the tag to find.</param>
        /// <param name="a_treeView">The treeview to search in.</param>
        public static void SelectNode(Node a_node, uicTreeView a_treeView)
        {
            // Each node's Tag is compared with a_node. Only the first match is selected, and its
            // ancestors are expanded so that it becomes visible.
            foreach (TreeNodeAdv node in a_treeView.AllNodes)
            {
                if (node.Tag.Equals(a_node))
                {
                    if (a_treeView.SelectedNode != node)
                    {
                        a_treeView.SelectedNode = node;
                    }

                    for (TreeNodeAdv parent = node.Parent; parent != null; parent = parent.Parent)
                    {
                        parent.IsExpanded = true;
                    }
                    break;
                }
            }
        }
    }
}
