using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Explorer whose elements sit under folder nodes (categories, help documents and images,
    /// the script's functions); UpdateExplorer rebuilds the folders from Elements.
    /// </summary>
    public abstract class guiExplorerTreeBase<T> : guiExplorerBase where T : class
    {
        #region Fields

        private IEnumerable<T> m_elements = new T[0];

        #endregion Fields

        #region Properties

        /// <summary>
        /// The selected element, or null (also for a folder node).
        /// </summary>
        public T SelectedObject
        {
            get { return SelectedElement as T; }
        }

        public virtual IEnumerable<T> Elements
        {
            get { return m_elements; }
            set { m_elements = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Rebuilds the nodes from Elements.
        /// </summary>
        protected abstract void UpdateExplorer();

        /// <summary>
        /// Adds the node of a new element: the tree is rebuilt and the element selected.
        /// </summary>
        protected virtual void AddElementNode(T a_element)
        {
            UpdateExplorer();
            if (a_element != null)
            {
                SelectNodeByTag(a_element);
            }
        }

        /// <summary>
        /// Adds a node for the element under the folder node.
        /// </summary>
        protected Node AddNode(Node a_folder, object a_element, string a_sText)
        {
            Node node = new Node(a_sText);
            node.Tag = a_element;
            node.NodeIcon = GetElementNodeIcon(a_element);
            a_folder.Nodes.Add(node);
            return node;
        }

        #endregion Methods
    }
}
