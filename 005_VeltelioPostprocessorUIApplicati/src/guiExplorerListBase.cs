using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Explorer of one list of the option file (texts, formats, structures, tables): one node per
    /// element, sorted by name.
    /// </summary>
    public abstract class guiExplorerListBase<T> : guiExplorerBase where T : class
    {
        #region Properties

        /// <summary>
        /// The selected element, or null.
        /// </summary>
        public T SelectedObject
        {
            get { return SelectedElement as T; }
        }

        /// <summary>
        /// Replaces the nodes by one node per element.
        /// </summary>
        public ICollection<T> Elements
        {
            set
            {
                m_treeView.BeginUpdate();
                m_treeModel.Root.Nodes.Clear();
                foreach (T element in value)
                {
                    Node node = new Node(((INamed)element).Name);
                    node.Tag = element;
                    node.NodeIcon = GetElementNodeIcon(element);
                    m_treeModel.Root.Nodes.Add(node);
                }
                m_treeModel.Root.Nodes.Sorted = true;
                m_treeView.EndUpdate();
                UpdatePropertyGrid(null);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds the node of a new element and shows the element's document.
        /// </summary>
        protected virtual void AddElementNode(T a_element)
        {
            if (a_element == null)
            {
                return;
            }
            Node node = new Node(((INamed)a_element).Name);
            node.Tag = a_element;
            node.NodeIcon = GetElementNodeIcon(a_element);
            m_treeModel.Root.Nodes.Add(node);
            m_treeModel.Root.Nodes.Sorted = true;
            OnSetFocusOnDocument(a_element);
        }

        protected void OnSetFocusOnDocument(T a_element)
        {
            OnOpenDocument(a_element, false);
        }

        #endregion Methods
    }
}
